using UnityEngine;

/// <summary>
/// A button in a row: Left and Right are its neighbours for keyboard moves.
/// </summary>
public class ProgressButton : MonoBehaviour
{
	public Component Left;
	public Component Right;
}
