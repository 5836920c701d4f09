using UnityEngine;

/// <summary>
/// Plays a sprite sheet of columns x rows frames, left to right from the top row, in a loop at
/// framesPerSecond. index is the frame shown; setting it to -1 restarts the animation.
/// </summary>
public class AnimatedTextureUV : MonoBehaviour
{
	public int columns = 4;
	public int rows = 4;
	public float framesPerSecond = 10f;
	public int index = -1;
	float nextFrame;

	void Update()
	{
		if (Time.time < nextFrame) return;
		nextFrame = Time.time + 1f / framesPerSecond;
		index = (index + 1) % (columns * rows);
		Vector2 size = new Vector2(1f / columns, 1f / rows);
		renderer.material.SetTextureOffset("_MainTex", new Vector2(index % columns * size.x, 1f - size.y - index / columns * size.y));
		renderer.material.SetTextureScale("_MainTex", size);
	}
}
