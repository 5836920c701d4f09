using UnityEngine;

/// <summary>
/// A leaderboard screen; Difficulty is the difficulty whose scores it shows.
/// </summary>
public class LeaderBoardView : MonoBehaviour
{
	string difficulty;

	/// <summary>Setting it refreshes the difficulty buttons' highlights.</summary>
	public string Difficulty
	{
		get { return difficulty; }
		set
		{
			difficulty = value;
			leaderBoardDifficultyButton.DoSelect();
		}
	}
}
