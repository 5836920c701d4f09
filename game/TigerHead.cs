/*
 * Queues "head_clicked" on the parent Tiger's events when the head is clicked, adding CaptureInput
 * if it is absent.
 */
using UnityEngine;

public class TigerHead : MonoBehaviour {

	public Tiger tiger;
	
	void Start() {

		if (tiger == null) {
			tiger = gameObject.GetComponentInParent<Tiger> ();
		}

		if (gameObject.GetComponent<CaptureInput> () == null) {
			gameObject.AddComponent<CaptureInput> ();
		}
	}
	
	void OnMouseDown() {
		tiger.Events.Add ("head_clicked");
	}
}
