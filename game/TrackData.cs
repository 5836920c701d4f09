using UnityEngine;

/// <summary>One track: its name (also the level name), its icon file and its player limit.</summary>
[System.Serializable]
public class TrackData
{
	public string name;
	public string icon;
	public int maxPlayers;
}
