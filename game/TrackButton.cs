using UnityEngine;

/// <summary>
/// A track button: left and right are its neighbours for keyboard moves (select_track_gui).
/// </summary>
public class TrackButton : MonoBehaviour
{
	public Component left;
	public Component right;
}
