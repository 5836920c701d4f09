using UnityEngine;

/// <summary>
/// A leaderboard screen with tabs: LType is the board shown, grid holds the tabs' selection.
/// </summary>
public class LeaderBoardView2 : MonoBehaviour
{
	public enum LeaderboardType { Global, Country, Friends }

	public UIGridSelected grid;
	LeaderboardType lType;

	/// <summary>Setting it refreshes the tabs' highlights.</summary>
	public LeaderboardType LType
	{
		get { return lType; }
		set
		{
			lType = value;
			leaderBoardDifficultyButton2.DoSelect();
		}
	}
}
