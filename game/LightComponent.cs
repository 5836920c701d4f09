using UnityEngine;
using System.Collections;

/**
 * An exploder component that instantiates a new light on explosion start, lerps it's intencity property to zero and destroys it after a specified period.
 **/
public class LightComponent : ExploderComponent {

	/**
	 * The light to instantiate on explosion start.
	 * If radius is zero, it's set to the Exploder's radius on onExplosionStarted
	 **/
	public Light lightning;
	public float radius=0;
	
	IEnumerator lightUp (Exploder exploder)
	{
		// Works on a copy, so the intensity of the lightning light itself is never changed.
		Light light = (Light)Instantiate (lightning, transform.position, transform.rotation);
		
		light.transform.parent = transform;
		light.range = radius;
		
		float startIntencity = light.intensity;
	
		float startTime = Time.time;

		while (exploder.explodeDuration > Time.time -startTime) {
			// Linear fade: with explodeDuration 2, after 0.5 s intensity is 75% of the start.
			light.intensity = Mathf.Lerp (startIntencity, 0, (Time.time -startTime)/exploder.explodeDuration);
			yield return new WaitForEndOfFrame();
		}
		
		Destroy (light.gameObject);
		yield return null;
	}

	/**
	 * If radius is zero it's set to the exploder's radius and lightUp is started as a Coroutine.
	 **/
	public override void onExplosionStarted (Exploder exploder)
	{
		// Values under 0.0001, negatives included, count as unset.
		if (radius < 0.0001f)
			radius = exploder.radius;
		
		// Started by name, so StopCoroutine("lightUp") can stop it.
		StartCoroutine ("lightUp", exploder);		
	}
}
