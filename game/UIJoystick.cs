using UnityEngine;

/// <summary>
/// An on-screen stick: a drag moves it up to radius pixels from its centre and a release brings it
/// back. position is the offset over radius, each axis from -1 to 1.
/// </summary>
public class UIJoystick : MonoBehaviour
{
	public float radius = 50f;
	Vector2 offset;

	public Vector2 position { get { return offset * (1f / radius); } }

	void OnDrag(Vector2 delta)
	{
		Vector2 moved = new Vector2(offset.x + delta.x, offset.y + delta.y);
		offset = moved.magnitude > radius ? moved * (radius / moved.magnitude) : moved;
	}

	void OnPress(bool pressed)
	{
		if (!pressed) offset = Vector2.zero;
	}
}
