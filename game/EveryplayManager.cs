using UnityEngine;

/// <summary>
/// Settings for recording play with Everyplay.
/// </summary>
public class EveryplayManager : MonoBehaviour
{
	public static bool EnableEveryplay;
	public static bool EnableInMultiplayer;

	public static void StopRecord()
	{
		Everyplay.StopRecording();
	}
}
