using UnityEngine;

/// <summary>
/// A mode button: left and right are its neighbours for keyboard moves (select_mode_gui).
/// </summary>
public class ModeButton : MonoBehaviour
{
	public Component left;
	public Component right;
}
