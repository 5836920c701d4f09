using UnityEngine;

/// <summary>
/// A leaderboard screen; Difficulty is the difficulty whose scores it shows.
/// </summary>
public class LeaderBoardView : MonoBehaviour
{
	public string Difficulty;
}
