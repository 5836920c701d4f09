using UnityEngine;

/// <summary>The in-app product ids.</summary>
public static class InAppProducts
{
	public const string SoccerArenaInApp = "soccer_arena";
}
