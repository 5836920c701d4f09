using UnityEngine;

/// <summary>
/// Starts a multiplayer race.
/// </summary>
public class LoadMultiplayerLevelCommand : Command
{
	/// <summary>
	/// Marks the lobby loading and in DoStartGame (so the lobby's buttons, destroyed by the load,
	/// do not end it), then loads the level.
	/// </summary>
	public static void Load(string level)
	{
		NetworkLobby lobby = NetworkLobby.Instance;
		if (lobby)
		{
			lobby.isLoading = true;
			lobby.NextState("DoStartGame");
		}
		Application.LoadLevel(level);
	}
}
