/*
 * Sets OnGrass on the SkidChange of any root object entering or leaving this trigger; roots
 * without SkidChange are ignored.
 */
using UnityEngine;

public class GrassTrigger : MonoBehaviour {
    private void OnTriggerEnter(Collider collider) {
        SkidChange skc = collider.transform.root.GetComponent<SkidChange>();
        if(skc != null) {
            skc.OnGrass = true;
        }
    }

    private void OnTriggerExit(Collider collider) {
        SkidChange skc = collider.transform.root.GetComponent<SkidChange>();
        if(skc != null) {
            skc.OnGrass = false;
        }
    }
}
