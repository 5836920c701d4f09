/*
 * Wraps the shared WheelInput device in a Unity component that polls it every frame while enabled
 * and gives callers a snapshot of its axes and buttons. GetInputValue fills an InputValue and
 * reapplies a spring force built from three percentage settings. It also turns presses of three
 * buttons into calls that choose one setting and step it by 5. Each device call is skipped while
 * dinput is null, as it is after a failed Awake or after OnDestroy.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A steering wheel interface.
/// </summary>
public class WheelCtrl : MonoBehaviour {

	/// <summary>
	/// Snapshot filled by GetInputValue: three analog axes and one flag for each mapped wheel
	/// button.
	/// </summary>
	public class InputValue
	{
		public float steering     = 0.0f;
		public float accelerator  = 0.0f;
		public float brake        = 0.0f;
		public bool paddleLeft    = false;
		public bool paddleRight   = false;
		public bool pit           = false;
		public bool water         = false;
		public bool scroll        = false;
		public bool flash         = false;
		public bool wiper         = false;
		public bool sp            = false;
		public bool spUp          = false;
		public bool spDown        = false;
		public bool radio         = false;
		public bool l3            = false;
		public bool r3            = false;
	}

	private bool isEnabled;

	public WheelInput dinput;
	private InputScan inputScan;

	// Input variables
	private Dictionary<string, bool> buttonBools = new Dictionary<string, bool>();
	private bool waitForFeedback;
	private float elapsedTime;
	private float ffbMax = 100f;

	// force parameters
	private int saturationPercentage = 100;
	private int offsetPercentage;
	private int coefficientPercentage = 100;

	/// <summary>
	/// Selects which setting IncreaseOption and DecreaseOption change (0 offset, 1 saturation, 2
	/// coefficient), starting at 0.
	/// </summary>
	private int optionIndex;

	/// <summary>
	/// Returns the scene's existing WheelCtrl, or creates a hidden "Steering Wheel" object with a
	/// new one, so later calls find and share that component.
	/// </summary>
	public static WheelCtrl instance() {
		WheelCtrl _instance = FindObjectOfType(typeof(WheelCtrl)) as WheelCtrl;
		if (_instance == null) {
			// create empty object
			GameObject _object = new GameObject("Steering Wheel");

			// hide it
			_object.hideFlags = HideFlags.HideInHierarchy;

			// add script component
			_instance = _object.AddComponent<WheelCtrl>();
		}
		return _instance;
	}

	void Awake() {
		// A failure here is only logged, so dinput may stay null while the component still reports
		// itself enabled.
		try {
			inputScan = gameObject.AddComponent<InputScan>();
			dinput = WheelInput.Instance;
		} catch {
			print("Error instantiating WheelInput");
		}

		IsEnabled = true;
	}

	public bool IsEnabled{
		get{ return isEnabled; }
		set{
			if( isEnabled != value ){
				isEnabled = value;
			}
		}
	}

	void OnDestroy() {
		IsEnabled = false;

		// Nulling dinput makes Update and the other methods skip the device once it has been torn
		// down.
		if( dinput != null ){
			dinput.SelfDestruct();
			dinput = null;
		}
	}

	void Update () {
		if (IsEnabled && dinput != null) {
			dinput.GetInput();
		}
	}

	public bool IsConnected () {
		// Only a device that is connected and is not a gamepad counts as a wheel.
		if (dinput != null && dinput.IsConnected() && !dinput.IsGamepad ()) {
			return true;
		} else {
			return false;
		}
	}

	public void GetInput () {
		if (dinput != null) {
			dinput.GetInput ();
		}
	}

	public bool HasForceFeedback () {
		if (dinput != null) {
			return dinput.HasForceFeedback ();
		} else {
			return false;
		}
	}

	public void SetForceCoordinate (float y) {
		if (dinput != null) {
			dinput.SetForceCoordinate(y);
		}
	}

	/// <summary>
	/// Calls func through Unity's Invoke only when incomming changes from false to true, so the
	/// inputs true, true, false call it once, on the first true. An unknown name starts as false,
	/// so a button already held on the first call still fires.
	/// </summary>
	void processAction(bool incomming, string func)
	{
		if(!buttonBools.ContainsKey(func))
		{
			buttonBools.Add(func, false);
		}
		
		if(buttonBools[func] != incomming)
		{
			if(buttonBools[func] == false)
			{
				Invoke(func, 0);
			}
			buttonBools[func] = incomming;
		}
	}

	private void ChangeOption()
	{
		// Cycles 0, 1, 2, 0, so the first press after start selects saturation.
		if (optionIndex < 2) {
			optionIndex++;
		} else {
			optionIndex = 0;
		}

		if (optionIndex == 0) {
			Debug.Log ("Changed to offsetPercentage.");
		} else if (optionIndex == 1) {
			Debug.Log ("Changed to saturationPercentage.");
		} else if (optionIndex == 2) {
			Debug.Log ("Changed to coefficientPercentage.");
		}
	}

	private void IncreaseOption()
	{
		if (optionIndex == 0) {
			// From 95 this reaches 100, and at 100 it stays at 100.
			if (offsetPercentage < 100) {
				offsetPercentage += 5;
			} else {
				offsetPercentage = 100;
			}
			Debug.Log ("offsetPercentage -> " + offsetPercentage);
		} else if (optionIndex == 1) {
			if (saturationPercentage < 100) {
				saturationPercentage += 5;
			} else {
				saturationPercentage = 100;
			}
			Debug.Log ("saturationPercentage -> " + saturationPercentage);
		} else if (optionIndex == 2) {
			if (coefficientPercentage < 100) {
				coefficientPercentage += 5;
			} else {
				coefficientPercentage = 100;
			}
			Debug.Log ("coefficientPercentage -> " + coefficientPercentage);
		}

	}

	private void DecreaseOption()
	{
		if (optionIndex == 0) {
			if (offsetPercentage > -100) {
				offsetPercentage -= 5;
			} else {
				offsetPercentage = -100;
			}
			Debug.Log ("offsetPercentage -> " + offsetPercentage);
		} else if (optionIndex == 1) {
			// Saturation stops at 0, while offset and coefficient go down to -100.
			if (saturationPercentage > 0) {
				saturationPercentage -= 5;
			} else {
				saturationPercentage = 0;
			}
			Debug.Log ("saturationPercentage -> " + saturationPercentage);
		} else if (optionIndex == 2) {
			if (coefficientPercentage > -100) {
				coefficientPercentage -= 5;
			} else {
				coefficientPercentage = -100;
			}
		
			Debug.Log ("coefficientPercentage -> " + coefficientPercentage);
		}
	}

	/// <summary>
	/// Polls the device itself, so it does not depend on Update having run. It leaves _input
	/// unchanged when dinput is null.
	/// </summary>
	public void GetInputValue (ref InputValue _input) {
		if (dinput != null) {
			dinput.GetInput();
			
			_input.steering = dinput.GetSteer(1);
			_input.accelerator = dinput.GetThrottle();
			_input.brake = dinput.GetBrake();
			
			_input.paddleLeft = dinput.Button0(dinput.currentDeviceID);
			_input.paddleRight = dinput.Button1(dinput.currentDeviceID);
			_input.pit = dinput.Button2(dinput.currentDeviceID);
			_input.water = dinput.Button3(dinput.currentDeviceID);
			_input.scroll = dinput.Button4(dinput.currentDeviceID);
			_input.flash = dinput.Button9(dinput.currentDeviceID);
            _input.sp = dinput.Button12(dinput.currentDeviceID);
			_input.wiper = dinput.Button5(dinput.currentDeviceID);
			_input.radio = dinput.Button8(dinput.currentDeviceID);
			_input.l3 = dinput.Button10(dinput.currentDeviceID);
			_input.r3 = dinput.Button11(dinput.currentDeviceID);

			_input.spUp = dinput.Button6(dinput.currentDeviceID);
			_input.spDown = dinput.Button7(dinput.currentDeviceID);

			// Reapplies the spring force with the current settings on every call.
			dinput.PlaySpringForce (offsetPercentage, saturationPercentage, coefficientPercentage);
		
			// Button6 (spUp) leads to DecreaseOption and Button7 (spDown) leads to IncreaseOption.
			processAction(_input.sp, "ChangeOption");
			processAction(_input.spUp, "DecreaseOption");
			processAction(_input.spDown, "IncreaseOption");
		}
	}
}
