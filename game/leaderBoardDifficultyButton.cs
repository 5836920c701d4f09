/*
 * Highlights a leaderboard difficulty button when the view's Difficulty equals this object's name;
 * live buttons share a static list so DoSelect re-checks all of them.
 */
using UnityEngine;
using System.Collections.Generic;

public class leaderBoardDifficultyButton : MonoBehaviour {

	public LeaderBoardView leaderBoardView;
	static List<leaderBoardDifficultyButton> allInstances = new List<leaderBoardDifficultyButton>();
		
	void Start ()
	{
		allInstances.Add(this);
		doSelect(leaderBoardView.Difficulty == name);
	}
	
	void doSelect (bool selected)
	{
		foreach (Transform t in transform)
		{	
			// Child "bg_d": IndexOf gives 2, which equals Length-2, so it shows only when
			// unselected; other children show only when selected.
			t.gameObject.SetActive(((t.name.IndexOf("_d") != t.name.Length - 2)) == selected);
		}
	}
	
	void updateSelect()
	{
		doSelect(leaderBoardView.Difficulty == name);
	}
	
	void OnClick()
	{
		// Setting the view's value refreshes every button's highlight.
		leaderBoardView.Difficulty = name;
	}
	
	void OnDestroy()
	{
		allInstances.Remove(this);
	}
	
	static public void DoSelect()
	{
		foreach (leaderBoardDifficultyButton inst in allInstances)
		{
			inst.updateSelect();
		}
	}
}
