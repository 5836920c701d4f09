/*
 * Pins the attached camera's viewport to a screen corner; Start turns the alignment and size into
 * a normalized offset and sets camera.rect once.
 */
using UnityEngine;

public class SpeedoHUD : MonoBehaviour {
	public enum SpeedoMeterAlighn {
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight
	}
	
	public Vector2 size;
	private Vector2 offset;
	public SpeedoMeterAlighn alighnment = SpeedoMeterAlighn.BottomRight;
	
	// Use this for initialization
	void Start () {
		switch(alighnment) {
			case SpeedoMeterAlighn.TopLeft:
				offset.x = 0;
				offset.y = 1 - size.y;
				break;
			case SpeedoMeterAlighn.TopRight:
				// Right and top alignments push the rect so its far edge touches 1; a size.x of
				// 0.25 gives an offset.x of 0.75.
				offset.x = 1 - size.x;
				offset.y = 1 - size.y;
				break;
			case SpeedoMeterAlighn.BottomLeft:
				offset.x = 0;
				offset.y = 0;
				break;
			case SpeedoMeterAlighn.BottomRight:
				offset.x = 1 - size.x;
				offset.y = 0;
				break;
		}
		camera.rect = new Rect(offset.x, offset.y, size.x, size.y);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
