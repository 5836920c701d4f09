using UnityEngine;
/**
 * Exploder component base class.
 * Extend this class and implement the onExplosionStarted method to get a run before the actual explosion takes place.
 **/
public abstract class ExploderComponent : MonoBehaviour {

	/// <summary>
	/// An empty Start still gives this component its enable checkbox in Unity.
	/// </summary>
	void Start () {
	}
		
	public abstract void onExplosionStarted (Exploder exploder);
}
