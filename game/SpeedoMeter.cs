/*
 * Turns this transform like a gauge needle in proportion to the car's horizontal speed, adding the
 * angle on one axis to its rotation at Start.
 */
using UnityEngine;

public class SpeedoMeter : MonoBehaviour {
	public enum Axis {
		X, Y, Z
	}
	
	#region Public Variables
	public GameObject car;
	public int maxAngle;
	public int maxSpeed;
	public Axis axis;
	#endregion
	
	#region Local Variables
	
	private Vector2 vel;
	public Vector3 angles;
	public Vector3 startAngle;
	#endregion
	
	public GameObject Car {
		set {
			car = value;
		}
	}
	#region Methods
	// Use this for initialization
	void Start () {
		angles = Vector3.zero;
		startAngle = transform.localEulerAngles;
	}
	
	// Update is called once per frame
	void Update () {
		if(car == null) return;
		// Only the forward and sideways components count, so vertical motion does not move the
		// needle.
		vel.x = Vector3.Dot(car.rigidbody.velocity, car.transform.forward);
		vel.y = Vector3.Dot(car.rigidbody.velocity, car.transform.right);
		float speed = vel.magnitude * 3.6f;
		
		switch(axis) {
			case Axis.X:
				// With maxAngle 270 and maxSpeed 200, 100 km/h gives 135 degrees; nothing clamps
				// speeds above maxSpeed.
				angles.x = maxAngle * (speed / maxSpeed);
				break;
			case Axis.Y:
				angles.y = maxAngle * (speed / maxSpeed);
				break;
			case Axis.Z:
				angles.z = maxAngle * (speed / maxSpeed);
				break;
		}
		
		transform.localEulerAngles = startAngle + angles;
	}
	#endregion
}
