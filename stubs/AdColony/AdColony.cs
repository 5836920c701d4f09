// Stand-in for the AdColony ad service plugin: not the service; it records the ids it is configured with.
public static class AdColony
{
	public static string AppId;
	public static string[] ZoneIds;

	public static void Configure(string appVersion, string appId, params string[] zoneIds)
	{
		AppId = appId;
		ZoneIds = zoneIds;
	}
}
