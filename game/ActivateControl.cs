/*
 * Keeps one of four control-scheme objects active. Each activate method first turns all four off
 * and then turns its own on, so a switch never leaves two schemes live.
 */
using UnityEngine;

public class ActivateControl : MonoBehaviour
{
	public GameObject keyboard;
	public GameObject joypad;
	public GameObject joystick;
	public GameObject accelerometer;
	
	/// <summary>
	/// All four fields must be assigned, because a null one throws here.
	/// </summary>
	private void disableAllControls ()
	{
		keyboard.active = false;
		joypad.active = false;
		joystick.active = false;
		accelerometer.active = false;
	}
	
	private void activateKeyboard ()
	{
		disableAllControls();
		keyboard.active = true;
	}
	
	private void activateJoypad ()
	{
		disableAllControls();
		joypad.active = true;
	}
	
	private void activateJoystick ()
	{
		disableAllControls();
		joystick.active = true;
	}
	
	private void activateAccelerometer ()
	{
		disableAllControls();
		accelerometer.active = true;
	}
}
