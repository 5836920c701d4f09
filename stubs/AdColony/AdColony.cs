// Stand-in for the AdColony ad service plugin: not the service; it records the ids it is configured
// with and the zones whose video ads were asked for, and shows no ad.
using System.Collections.Generic;

public static class AdColony
{
	public static string AppId;
	public static string[] ZoneIds;
	/// <summary>Zones whose video ads were asked for, oldest first.</summary>
	public static readonly List<string> RequestedZones = new List<string>();

	public static void Configure(string appVersion, string appId, params string[] zoneIds)
	{
		AppId = appId;
		ZoneIds = zoneIds;
	}

	public static void ShowVideoAd(string zoneId)
	{
		RequestedZones.Add(zoneId);
	}
}
