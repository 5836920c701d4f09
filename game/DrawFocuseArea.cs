using UnityEngine;

/// <summary>
/// Settings shared by the focus area markers (FocusAreaClass): the camera that sees them and how
/// they shrink from maxSize to minSize at Speed per second.
/// </summary>
public class DrawFocuseArea : MonoBehaviour
{
	public Camera cam;
	public float maxSize = 100f;
	public float minSize = 20f;
	public float Speed = 300f;
}
