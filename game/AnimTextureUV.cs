using UnityEngine;

public class AnimTextureUV : MonoBehaviour {
	public int uvAnimationTileX = 24; //Here you can place the number of columns of your sheet
	public int uvAnimationTileY = 1; //Here you can place the number of rows of your sheet
	public float framesPerSecond = 10f; //The speed of your animation
	public int totalFrames;
	public int index = -1;

	private float lastTime;
	// Use this for initialization
	void Start () {
		totalFrames = uvAnimationTileX * uvAnimationTileY;
		lastTime = Time.time;
	}

	// Update is called once per frame
	void Update () {
		// Advances at most one frame per Update, so frames are skipped rather than caught up when
		// the game runs slower than framesPerSecond.
		float now = Time.time;
		float delta  = now - lastTime;
		if(delta < 1.0f/framesPerSecond) return;
		lastTime = now;

		if (index < totalFrames - 1) // Size is the amount of frames that you have to animate
			index++;
		else
			index = 0;
		
	    Vector2 size = new Vector2 (1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY); //The size of our frame
		// With 24 columns and 1 row, index 5 gives u = 5, v = 0 and an offset of (5/24, 0).
		float u = index % uvAnimationTileX;
		float v = index / uvAnimationTileX;
		
		// Rows are counted from the top, so v is flipped against the texture's bottom-left origin.
		Vector2 offset = new Vector2(u * size.x, 1.0f - size.y - v * size.y);
		
		renderer.material.SetTextureOffset ("_MainTex", offset); //Applying the offset to our mesh
		renderer.material.SetTextureScale ("_MainTex",  size); //Applying the size (how much of our texture will be applied)				
	}
	void reset(){
		index = 0;
		lastTime = Time.time;
		Debug.Log("reset tex");
	}
	/// <summary>
	/// Stops animating while no camera sees the renderer.
	/// </summary>
	void OnBecameVisible(){
		enabled = true;
	}
	void OnBecameInvisible(){
		enabled = false;
	}
}
