/*
 * Holds the tiger's current TigerTask and runs it every frame. Setting Behaviour links the task to
 * this tiger and starts it. Events queues string events for the task to read.
 */
using UnityEngine;
using System.Collections.Generic;

public class Tiger : MonoBehaviour {
	
	private TigerTask behaviour;
	public List<string> Events = new List<string> ();

	public TigerTask Behaviour {
		get {
			return behaviour;
		}

		set {
			if (behaviour != value) {
				behaviour = value;
				behaviour.Owner = this;
				behaviour.Start(null);
			}
		}
	}
	
	void Start () {
		Behaviour = new TigerInGarageBehaviour();
	}

	void Update () {
		behaviour.Update();
	}
}
