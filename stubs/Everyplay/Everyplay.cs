// Stand-in for the Everyplay gameplay-recording SDK: nothing is ever recording here.
using UnityEngine;

public class Everyplay : MonoBehaviour
{
	public static bool IsRecording() { return false; }
	public static void StopRecording() { }
}
