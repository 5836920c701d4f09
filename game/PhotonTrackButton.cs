using UnityEngine;

/// <summary>
/// A track button of the online game: a click loads its track as a multiplayer level.
/// </summary>
public class PhotonTrackButton : MonoBehaviour
{
	public string track;

	void OnClick()
	{
		LoadMultiplayerLevelCommand.Load(track);
	}
}
