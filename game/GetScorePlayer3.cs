using UnityEngine;

/// <summary>One leaderboard row: the player's name, score and country code.</summary>
public class GetScorePlayer3
{
	public string name;
	public int score;
	public string country_code;
}
