/*
 * Blinks a lens flare, or the light when there is no flare, with random on and off durations.
 */
using UnityEngine;

public class CameraFlashRandom : MonoBehaviour {

	private float nextToggleTime;
	
	public float OffStart = 10.0f;
	public float OffLength = 10.0f;
	public float OnStart = 1.0f;
	public float OnLength = 1.0f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.time > nextToggleTime)
		{
			LensFlare flare = GetComponent<LensFlare>();
			
			// A flare takes precedence: the return skips toggling the light in that frame.
			if(flare)
			{
				flare.enabled=!flare.enabled;
				// The next toggle falls within OnLength seconds after OnStart, e.g. between 1 and
				// 2 seconds with the defaults.
				if (flare.enabled)
					nextToggleTime = Time.time + Random.Range(OnStart,OnStart+OnLength);
				else
					nextToggleTime = Time.time + Random.Range(OffStart, OffStart + OffLength);

				return;
			}

			gameObject.light.enabled = !gameObject.light.enabled;
			if (gameObject.light.enabled)
				nextToggleTime = Time.time + Random.Range(OnStart,OnStart+OnLength);
			else
				nextToggleTime = Time.time + Random.Range(OffStart, OffStart + OffLength);
		}
	}
}
