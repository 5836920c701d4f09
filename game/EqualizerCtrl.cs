/*
 * Gives each VisAnimationStatePropertyModifier under this object its own random controller range
 * at startup, so the children move differently from one another.
 */
using UnityEngine;

public class EqualizerCtrl : MonoBehaviour 
{
	/// <summary>
	/// x and y bound the random pick for each child's minimum controller value; maxRange does the
	/// same for the maximum.
	/// </summary>
	public Vector2 minRange = new Vector2(-0.2f,0.2f);
	public Vector2 maxRange = new Vector2(0.4f,1.0f);

	private VisAnimationStatePropertyModifier[] vaspms = new VisAnimationStatePropertyModifier[0];
	// Use this for initialization
	void Start () 
	{
		vaspms = GetComponentsInChildren<VisAnimationStatePropertyModifier> ();
		foreach (var item in vaspms) {
			item.minControllerValue = Random.Range(minRange.x,minRange.y);
			item.maxControllerValue = Random.Range(maxRange.x,maxRange.y);
		}
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
