/*
 * Each time it is enabled, turns off its UILabelDynamic when its parent has another child.
 */
using UnityEngine;

public class fixCommingSoon : MonoBehaviour {

	void Start () {

	}

	void OnEnable ()  {
		if ( transform.parent.transform.childCount > 1 )
			this.GetComponent<UILabelDynamic> ().enabled = false;
	}

	void OnDisable () {}
}
