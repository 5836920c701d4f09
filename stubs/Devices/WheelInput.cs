// Stand-in for the steering-wheel device layer (WheelInput, InputScan): no device is here, so it
// reports no wheel until the host plugs one in (Host.PlugWheel) with its axes and buttons.
using UnityEngine;

/// <summary>A plugged-in wheel: what the device reports, and the forces played on it.</summary>
public class Wheel
{
	public float steer, throttle, brake;
	public bool[] buttons = new bool[13];
	public bool gamepad, forceFeedback = true;
	public int[] springForce;
	public float forceCoordinate;
}

public class WheelInput
{
	static WheelInput instance;
	internal Wheel device;
	Wheel polled;

	public static WheelInput Instance { get { return instance ?? (instance = new WheelInput()); } }
	public int currentDeviceID { get { return device == null ? -1 : 0; } }

	public bool IsConnected() { return device != null; }
	public bool IsGamepad() { return device != null && device.gamepad; }
	public bool HasForceFeedback() { return device != null && device.forceFeedback; }

	/// <summary>Reads the device's current state; the getters answer from the last read.</summary>
	public void GetInput() { polled = device == null ? null : new Wheel { steer = device.steer, throttle = device.throttle, brake = device.brake, buttons = (bool[])device.buttons.Clone() }; }

	public float GetSteer(int axis) { return polled?.steer ?? 0; }
	public float GetThrottle() { return polled?.throttle ?? 0; }
	public float GetBrake() { return polled?.brake ?? 0; }

	bool Button(int deviceId, int index) { return polled != null && deviceId == 0 && polled.buttons[index]; }
	public bool Button0(int id) { return Button(id, 0); }
	public bool Button1(int id) { return Button(id, 1); }
	public bool Button2(int id) { return Button(id, 2); }
	public bool Button3(int id) { return Button(id, 3); }
	public bool Button4(int id) { return Button(id, 4); }
	public bool Button5(int id) { return Button(id, 5); }
	public bool Button6(int id) { return Button(id, 6); }
	public bool Button7(int id) { return Button(id, 7); }
	public bool Button8(int id) { return Button(id, 8); }
	public bool Button9(int id) { return Button(id, 9); }
	public bool Button10(int id) { return Button(id, 10); }
	public bool Button11(int id) { return Button(id, 11); }
	public bool Button12(int id) { return Button(id, 12); }

	public void PlaySpringForce(int offsetPercentage, int saturationPercentage, int coefficientPercentage)
	{
		if (device != null) device.springForce = new[] { offsetPercentage, saturationPercentage, coefficientPercentage };
	}

	public void SetForceCoordinate(float y) { if (device != null) device.forceCoordinate = y; }

	public void SelfDestruct() { if (instance == this) instance = null; }
}

public class InputScan : MonoBehaviour { }
