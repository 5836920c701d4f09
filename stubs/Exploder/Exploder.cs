// Stand-in for the Exploder mesh-destruction asset: Explode starts the explosion's components
// (onExplosionStarted on the scripts of this object and its children); no mesh is broken.
using UnityEngine;

public class Exploder : MonoBehaviour
{
	public float radius = 10;
	public float explodeDuration = 2;

	public void Explode()
	{
		foreach (Transform t in GetComponentsInChildren<Transform>()) t.SendMessage("onExplosionStarted", this, SendMessageOptions.DontRequireReceiver);
	}
}
