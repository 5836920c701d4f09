using UnityEngine;
using System.Collections.Generic;

public class CarSpeedFines : MonoBehaviour {
	public struct SpeedFine
	{
		public float speed;
	};
	
	
    [HideInInspector]
	public float lastFineTime;
	
	public List<SpeedFine> fines;
	// Use this for initialization
	void Start () {
	
		// The list is created in Start, so it is null until then.
		fines = new List<SpeedFine>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
