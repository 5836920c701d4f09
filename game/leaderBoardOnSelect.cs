using UnityEngine;

/// <summary>
/// Select and unselect message hooks that currently do nothing.
/// </summary>
public class leaderBoardOnSelect : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
	}
	
	void OnSelectItem()
	{
	}
	
	void OnUnSelectItem()
	{
	}
}
