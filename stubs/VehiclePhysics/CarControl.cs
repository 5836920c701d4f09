// Stand-in for the vehicle-physics asset (CarControl, CarWheel, CarFrictionCurve): the inputs and
// tuning values the game reads and writes; no vehicle is simulated.
using UnityEngine;

public class CarFrictionCurve
{
	public float grip = 1;
	public float gripRange = 1;
}

public class CarControl : MonoBehaviour
{
	public float motorInput, brakeInput, handbrakeInput, steerInput;
	public bool honkHorn;
	public float motorPerformancePeak = 1;
	public CarFrictionCurve ForwardWheelFriction = new CarFrictionCurve();
	public CarFrictionCurve SidewaysWheelFriction = new CarFrictionCurve();
}

[RequireComponent(typeof(WheelCollider))]
public class CarWheel : MonoBehaviour
{
	public WheelCollider getWheelCollider() { return GetComponent<WheelCollider>(); }
}
