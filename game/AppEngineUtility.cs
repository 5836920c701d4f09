using UnityEngine;

/// <summary>
/// Analytics events.
/// </summary>
public static class AppEngineUtility
{
	/// <summary>Logs the event as "Event: name".</summary>
	public static void logEvent(string name)
	{
		Debug.Log("Event: " + name);
	}
}
