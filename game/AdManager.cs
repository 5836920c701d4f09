/// <summary>
/// Shows ads through the ad service.
/// </summary>
public static class AdManager
{
	/// <summary>Asks the ad service for the video ads of the game's zone.</summary>
	public static void ShowAdPlaylist()
	{
		AdColony.ShowVideoAd(ConfigFile.AdColonyZoneId);
	}
}
