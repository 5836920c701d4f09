/*
 * Highlights a leaderboard type button when the view's LType equals lType, toggling "_d" children
 * and typeLabel; buttons share a static list so DoSelect re-checks all, and clicking sets the
 * view's type and makes its grid select the offset object.
 */
using UnityEngine;
using System.Collections.Generic;

public class leaderBoardDifficultyButton2 : MonoBehaviour {

	public UILabel typeLabel;
	public GameObject offset;
	public LeaderBoardView2 leaderBoardView;
	public LeaderBoardView2.LeaderboardType lType;
	
	static List<leaderBoardDifficultyButton2> allInstances = new List<leaderBoardDifficultyButton2>();
		
	void Start ()
	{
		allInstances.Add(this);
		
		doSelect(leaderBoardView.LType == lType);
	}
	
	void doSelect (bool selected)
	{
		foreach (Transform t in transform)
		{	
			t.gameObject.SetActive(((t.name.IndexOf("_d") != t.name.Length - 2)) == selected);
		}
		
		// typeLabel is optional; left unassigned, only the children toggle.
		if (typeLabel)
		{
			typeLabel.gameObject.SetActive(selected);
		}
	}
	
	void updateSelect()
	{
		doSelect(leaderBoardView.LType == lType);
	}
	
	void OnClick()
	{
		leaderBoardView.LType = lType;
		leaderBoardView.grid.ForceSelected(offset.gameObject);
	}
	
	void OnDestroy()
	{
		allInstances.Remove(this);
	}
	
	static public void DoSelect()
	{
		foreach (leaderBoardDifficultyButton2 inst in allInstances)
		{
			inst.updateSelect();
		}
	}
}
