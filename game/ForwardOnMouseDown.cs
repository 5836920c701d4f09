using UnityEngine;

/// <summary>
/// 0) Fais une list de game object à notifier
/// 2) attacher à ce gameobject les scripts à notifier
/// 3) dans ces scripts, rajouter la fonction void OnGameObjectMouseDown(GameObject obj)
/// 
/// exemple :
/// <code>
/// using UnityEngine;
/// using System.Collections;
/// 
/// public class NotificationTest : MonoBehaviour {
/// 	void OnGameObjectMouseDown(GameObject sender) {
/// 		Debug.Log (name + " reçoit un message de : " + sender.name);
/// 	}
/// }
/// </code>
/// </summary>

public class ForwardOnMouseDown : MonoBehaviour {

	public GameObject[] to;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Runs only when this object has a collider that is clicked; every object in to receives this
	/// object as sender.
	/// </summary>
	void OnMouseDown() {
		foreach (GameObject o in to) {
			o.SendMessage("OnGameObjectMouseDown",this.gameObject);
		}
	}
}
