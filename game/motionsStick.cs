using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Radial command stick. A press inside effectiveArea anchors a ring of commands, and dragging past
/// innerRadius selects the command whose sector holds the pointer.
/// </summary>
public class motionsStick : MonoBehaviour
{
	public Texture joyTexture;
	public Texture selection;
	public Rect effectiveArea;

	bool mMouseDown = false;
	Vector3 crntMouseMovePos;
	Vector3 lMouseDownPos;
	int mSelectedCommand = -1;

	Rect joyRect = new Rect(0.5f, 0, 0.5f, 1);
	Rect baseRect = new Rect(0, 0, 0.5f, 1);

	public float innerRadius = 20;
	public float radius = 30;

	public Vector2 commandSize = new Vector2(100, 20);

	static int  capturedAreas = 0;
	public static bool stickActive = false;

	[System.Serializable]
	public class joystickcommand
	{
		public string command;
	}

	public joystickcommand[] commands = new joystickcommand[0];

	/// <summary>
	/// Shared by every stick and keyed by command name. x and y hold the drag offset from the
	/// selected label, and z is 1 while that command is selected, otherwise 0.
	/// </summary>
	static	Dictionary<string, Vector3> inputForces = new Dictionary<string, Vector3>();

	// For maintaining finger IDs
	static	motionsStick	activeControl = null;
	int			myFingerId = -1;
	static	motionsStick[]	fingers = new motionsStick[10];	// 10 should be more than enough

	void Start()
	{
		mSelectedCommand = -1;
	}

	public static Vector3 getForceInput(string fName)
	{
		if (inputForces.ContainsKey(fName))
		{
			return inputForces[fName];
		}
		else
		{
			return Vector3.zero;
		}
	}

	public static Vector3 lastCheckValue;

	/// <summary>
	/// Returns true only while the command is selected. force.x is the offset length and force.y
	/// its angle in radians; an offset of (3,4) gives x=5, y≈0.927.
	/// </summary>
	public static bool getForceActive(string fName, ref Vector2 force)
	{
		lastCheckValue = Vector3.zero;

		if (inputForces.ContainsKey(fName))
		{
			if (inputForces[fName].z > 0)
			{
				lastCheckValue = inputForces[fName];
				lastCheckValue.z = 0;

				force.x = lastCheckValue.magnitude;
				force.y = Mathf.Atan2(lastCheckValue.y, lastCheckValue.x);
			}
			return inputForces[fName].z > 0;
		}
		else
		{
			return false;
		}
	}

	static void setForceInput(string fName, Vector3 val)
	{

		if (inputForces.ContainsKey(fName))
		{
			inputForces[fName] = val;
		}
		else
		{
			inputForces.Add(fName, val);
		}

	}

	void zeroForces()
	{

		for (int k = 0; k < commands.Length; ++k)
		{
			setForceInput(commands[k].command, Vector3.zero);
		}
	}

	void OnGUI()
	{

		// Static, so with several sticks it ends up holding the last one drawn this frame.
		stickActive = mMouseDown;

		if (mMouseDown)
		{

			var topSelectY = crntMouseMovePos;
			// Input positions have y up, while GUI rects have y down, so the pointer is flipped
			// into GUI space.
			topSelectY.y = Screen.height - crntMouseMovePos.y;

			GUI.DrawTextureWithTexCoords(new Rect(lMouseDownPos.x - 30, Screen.height - lMouseDownPos.y - 30, 60, 60), joyTexture, baseRect);



			Vector3 screenOffset = crntMouseMovePos - lMouseDownPos;
			float dist = screenOffset.magnitude;

			if (dist > innerRadius)
			{
				mSelectedCommand = -1;
			}

			// Negated so the pointer angle is measured in the same y-down frame as slotAng.
			float ang = -Mathf.Atan2(screenOffset.y, screenOffset.x);

			// Each command gets an equal sector; 4 commands give 90 degrees each.
			float slotSectors = 360f / commands.Length;

			for (int k = 0; k < commands.Length; ++k)
			{
				// Slot 0 sits straight above the anchor. Later slots step by one sector, going
				// left first.
				var slotAng = -Mathf.Deg2Rad * k * slotSectors - Mathf.PI / 2;

				Vector3 position = new Vector2(lMouseDownPos.x + radius * Mathf.Cos(slotAng), Screen.height - lMouseDownPos.y + radius * Mathf.Sin(slotAng));

				Rect rt = new Rect(position.x - commandSize.x / 2, position.y - commandSize.y / 2, commandSize.x, commandSize.y);

				GUI.skin.label.alignment = TextAnchor.MiddleCenter;

				// Absolute angle between the pointer and this slot, in degrees, wrapped to 0..180.
				float diff = Mathf.Abs(Mathf.DeltaAngle(Mathf.Rad2Deg * ang, Mathf.Rad2Deg * slotAng));

				// Cleared for every slot each frame, so at most the slot under the pointer stays
				// active.
				setForceInput(commands[k].command, Vector3.zero);

				// Within half a sector of the slot centre; with 90-degree sectors the pointer must
				// be under 45 degrees away.
				if (dist > innerRadius && diff * 2 < slotSectors)
				{
					// The force is the pointer position minus the label centre, both in GUI space.
					position = topSelectY - position;
					position.z = 1;

					setForceInput(commands[k].command, position);


					GUI.DrawTexture(rt, selection);
					mSelectedCommand = k;
				}

				GUI.Label(rt, commands[k].command);
			}

			GUI.DrawTextureWithTexCoords(new Rect(crntMouseMovePos.x - 30, Screen.height - crntMouseMovePos.y - 30, 60, 60), joyTexture, joyRect);

		}
	}

	bool mouseInEffectiveArea(Vector3 mPos)
	{

		// effectiveArea is given in fractions of the screen, so (0,0,0.5,1) is the left half.
		Rect area = new Rect(Screen.width * effectiveArea.x, Screen.height * effectiveArea.y,
			Screen.width * effectiveArea.width, Screen.height * effectiveArea.height);

		return area.Contains(new Vector2(mPos.x, mPos.y));
	}

	// This function checks through all of the touches to see if one of them is free (i.e, hasn't been
	// assigned to either of the controls).
	// If it finds a free touch, it assigns that to the object whose function was called, ie, this object.
	// This function returns true is a free touch was found, assigned and stored; false otherwise.
	static bool getFreeTouch(motionsStick obj)
	{
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
			{
				fingers[touch.fingerId] = null;
			}
			else
			{
				if (fingers[touch.fingerId] == null)
				{
					if (obj.mouseInEffectiveArea(touch.position))
					{
						fingers[touch.fingerId] = obj;
						obj.myFingerId = touch.fingerId;
						return true;
					}
				}
			}
		}
		return false;
	}

	// This function looks through all of the current touches to see if the touch we're "tracking" (stored in this.myFingerId)
	// is still being touched by the player.
	// If so, the function returns the index of that touch in the Input.touches array.
	// If not, this function returns -1 (to indiciate failure).
	int getTouchId()
	{
		if (myFingerId == -1)
		{				// Haven't got a touch yet? Don't bother searching!
			return -1;
		}

		for (int j = 0; j < Input.touchCount; ++j)
		{
			Touch touch = Input.touches[j];

			if (touch.fingerId == myFingerId)
			{

				if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
				{
					fingers[myFingerId] = null;
					myFingerId = -1;
					return -1;
				}
				else
				{
					return j;
				}
			}
		}
		//
		// If we get here, we didn't find a touch with the Id that we've been assigned previously
		// So, it's lifted, discard the id
		//
		fingers[myFingerId] = null;
		myFingerId = -1;
		return -1;
	}

	void Update()
	{
		//
		// Identify any new touches, or updates to existing ones
		//
		bool mDown = false;


		// A new finger is claimed only while idle. After that, only the claimed finger is
		// followed.
		if (!mMouseDown)
		{
			if (getFreeTouch(this))
			{

				int tid;

				tid = getTouchId();

				if (tid != -1)
				{
					mDown = true;
					crntMouseMovePos = Input.touches[tid].position;
				}
			}
		}
		else
		{
			int tid;

			tid = getTouchId();

			if (tid != -1)
			{
				mDown = true;
				crntMouseMovePos = Input.touches[tid].position;
			}
		}

		//
		// Cope with the case where we're running on a machine with a mouse
		// i.e., no touches, and the M1 button is down
		// (You can  get touches in the editor if you have the Unity remote app installed, and iPhone
		// Connections configured to use it)
		//
		if (Input.touchCount == 0 && Input.GetMouseButton(0))
		{

			// The mouse is used only when there are no touches. Once held, dragging may leave the
			// area. activeControl stops a second stick from taking the same press.
			if (mouseInEffectiveArea(Input.mousePosition) || mMouseDown)
			{
				if (activeControl == null || activeControl == this)
				{
					mDown = true;
					crntMouseMovePos = Input.mousePosition;
				}
			}
		}


		if (mDown)
		{
			if (!mMouseDown)
			{
				// The anchor is taken from the first frame of a press.
				lMouseDownPos = crntMouseMovePos;

				activeControl = this;
				++capturedAreas;
			}
			mMouseDown = true;
		}
		else
		{
			if (mMouseDown)
			{
				// Release: this stick frees activeControl and zeros all its forces, so readers see
				// it as inactive.
				--capturedAreas;

				if (activeControl == this)
				{
					activeControl = null;
				}

				if (mSelectedCommand != -1)
				{
					print("selected command : " + commands[mSelectedCommand].command + "  " + mSelectedCommand);
				}

				zeroForces();
				mMouseDown = false;
				mSelectedCommand = -1;
			}
		}
	}
}
