using UnityEngine;

/// <summary>
/// 0) Fais une list de game object à notifier
/// 2) attacher à ce gameobject les scripts à notifier
/// 3) dans ces scripts, rajouter la fonction void OnGameObjectCollision(GameObject obj)
/// 
/// exemple :
/// <code>
/// using UnityEngine;
/// using System.Collections;
/// 
/// public class NotificationTest : MonoBehaviour {
/// 	void OnGameObjectCollision(GameObject sender) {
/// 		Debug.Log (name + " reçoit un message de : " + sender.name);
/// 	}
/// }
/// </code>
/// </summary>

public class ForwardOnCollision : MonoBehaviour {
	
	public GameObject[] to;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Each target gets the message once per collision; SendMessage by default requires a receiver,
	/// and a null entry in to throws.
	/// </summary>
	void OnCollisionEnter(Collision col) {
		foreach (GameObject o in to) {
			o.SendMessage("OnGameObjectCollision",this.gameObject);
		}
	}
}
