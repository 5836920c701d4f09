/*
 * Drives a drone camera that launches from a target car, is flown with two on-screen joysticks as
 * a physics body, and returns to the car. Awake caches the look-at component and hides the pivot,
 * and Start builds the joystick UI. EnableDrone places the camera at the car, tweens it out to
 * startPosition, and then OnFinishLaunch shows the controls and turns on movement, rotation and
 * automatic look-at. Update turns joystick input into force and torque on the rigidbody, but only
 * while no tween is running. targetCar and startPosition must be assigned before EnableDrone.
 */
using UnityEngine;
using System.Collections;

public class HoverCem : MonoBehaviour
{
    private GameObject hoverControls;
    private Transform cameraTransform;
    private Transform cameraPivot;
    private bool shouldLookAt = true;
    private bool doMovement;
    private bool doRotation;

    private UIJoystick moveJoystick;
    private UIJoystick rotateJoystick;

    public Vector2 movementSpeed;
    public Vector2 rotationSpeed;
    [HideInInspector]
    public Transform startPosition;
    [HideInInspector]
    public Transform targetCar;
    private bool isDroneOut;

    private LookAtForHover lookAtTarget;
    private bool tweenInProgress;

    private string _hoverControlPrefab = "HoverControls";
    private string _rightJoystick = "/Camera/Anchor - Right/Panel/Joystick";
    private string _leftJoystick = "/Camera/Anchor - Left/Panel/Joystick";

    // Use this for initialization
	void Awake () 
    {
        lookAtTarget = this.GetComponent<LookAtForHover>();
        lookAtTarget.enabled = false;
        cameraTransform = this.transform;
        // A child named pivot must exist, because it is deactivated at once and stays hidden until
        // the drone is out.
        cameraPivot = this.transform.FindChild("pivot");
        cameraPivot.gameObject.SetActive(false);
	}

    void Start()
    {
        GameObject hoverControlsPrefab = (GameObject)Resources.Load(_hoverControlPrefab);

        if (hoverControlsPrefab)
        {
            // The controls prefab has to be in Resources, since its renamed root is read unguarded
            // below to build the joystick paths.
            hoverControls = (GameObject)Instantiate(hoverControlsPrefab, hoverControlsPrefab.transform.localPosition, hoverControlsPrefab.transform.localRotation);

            //this is nessasary as the name is different when we 
            //instantiate and need to look up the game object
            hoverControls.name = _hoverControlPrefab;
        }

        GameObject rotateControlLookup = GameObject.Find("/" + hoverControls.name + _rightJoystick);

        if (rotateControlLookup)
        {
            rotateJoystick = rotateControlLookup.GetComponent<UIJoystick>();
        }

        GameObject moveControlLookup = GameObject.Find("/" + hoverControls.name + _leftJoystick);

        if (moveControlLookup)
        {
            moveJoystick = moveControlLookup.GetComponent<UIJoystick>();
        }

        // Hiding happens only after both lookups, because GameObject.Find does not return inactive
        // objects.
        if (hoverControls)
        {
            hoverControls.SetActive(false);
        }
    }

    public bool ShouldLookAt
    {
        get { return shouldLookAt; }
        // Switching modes also shows or hides the rotate joystick, so it is visible only while
        // look-at is on.
        set
        {
            shouldLookAt = value;

            if (shouldLookAt)
            {
                enableLookAt();
            }
            else
            {
                disableLookAt();
            }
        }
    }

    public void EnableDrone()
    {

        // The first call flies out from the car. Later calls skip the tween and go straight to the
        // launched state, since nothing shown clears isDroneOut.
        if (!isDroneOut)
        {
            isDroneOut = true;
            Transform droneTransform = targetCar.FindChild("Drone");
            if (droneTransform != null)
            {
                cameraTransform.position = droneTransform.position;
            }
            else
            {
                cameraTransform.position = targetCar.position;
            }

            cameraTransform.localRotation = startPosition.localRotation;

            // The Cube children stay hidden during the flight out, and OnFinishLaunch shows them
            // again.
            utiles.enableChildrenByName(cameraTransform, false, "Cube");

            lookAtTarget.target = targetCar;
            DoLaunchTween();
        }
        else
        {
            OnFinishLaunch();
        }

        cameraPivot.gameObject.SetActive(true);
    }

    public void DisableDrone()
    {
        // Goes straight to the landed state without the landing tween. Look-at is then turned back
        // on after OnFinishLand switched it off, so the camera keeps facing the car.
        OnFinishLand();
        lookAtTarget.enabled = true;
    }

    private void enableLookAt()
    {
        // Levels the pivot and points the camera at the car before look-at takes over, so it
        // starts on target.
        cameraPivot.localRotation = Quaternion.Euler(0, 0, 0);
        cameraTransform.LookAt(targetCar);
        lookAtTarget.enabled = false;
        lookAtTarget.target = targetCar;
        lookAtTarget.speed = 1f;
        lookAtTarget.enabled = true;
        rotateJoystick.gameObject.SetActive(true);
    }

    private void disableLookAt()
    {
        lookAtTarget.enabled = false;
        lookAtTarget.target = targetCar;
        lookAtTarget.speed = 0f;
        rotateJoystick.gameObject.SetActive(false);
    }

    private void DoLaunchTween()
    {
        // Setting this flag blocks all joystick input in Update until the oncomplete callback
        // clears it.
        tweenInProgress = true;
        Hashtable ht = new Hashtable();
        // iTween moves this object linearly over 2 seconds to the startPosition transform while it
        // faces the car, then calls OnFinishLaunch by name on this object.
        ht.Add("position", startPosition);
        ht.Add("looktarget", targetCar);
        ht.Add("time", 2);
        ht.Add("easetype", iTween.EaseType.linear);
        ht.Add("looptype", iTween.LoopType.none);
        ht.Add("oncomplete", "OnFinishLaunch");
        iTween.MoveTo(this.gameObject, ht);
    }

    void OnFinishLaunch()
    {
        hoverControls.SetActive(true);
        doMovement = true;
        doRotation = true;
        ShouldLookAt = true;
        utiles.enableChildrenByName(cameraTransform, true, "Cube");
        tweenInProgress = false;
    }

    private void DoLandTween()
    {
        tweenInProgress = true;
        Hashtable ht = new Hashtable();
        // Flies back to the car's position over 2 seconds and then calls OnFinishLand.
        ht.Add("position", targetCar);
        ht.Add("time", 2);
        ht.Add("easetype", iTween.EaseType.linear);
        ht.Add("looptype", iTween.LoopType.none);
        ht.Add("oncomplete", "OnFinishLand");
        iTween.MoveTo(this.gameObject, ht);
    }

    void OnFinishLand()
    {
        hoverControls.SetActive(false);
        doMovement = false;
        doRotation = false;
        ShouldLookAt = false;
        cameraPivot.gameObject.SetActive(false);
        // Cancels any tween still running on this object, such as a launch cut short by
        // DisableDrone.
        iTween.Stop(this.gameObject);
        tweenInProgress = false;
    }

    private void doHover()
    {
        Hashtable ht = new Hashtable();
        // Bobs the pivot up and down by 1 unit every 2 seconds, ping-ponging without end.
        ht.Add("amount", new Vector3(0, 1, 0));
        ht.Add("time", 2);
        ht.Add("easetype", iTween.EaseType.linear);
        ht.Add("looptype", iTween.LoopType.pingPong);
        iTween.MoveBy(cameraPivot.gameObject, ht);
    }

    // Update is called once per frame
	void Update () 
    {
        // Both joysticks must have been found in Start; otherwise the drone ignores input.
        if (moveJoystick == null || rotateJoystick == null)
        {
            return;
        }

        if (tweenInProgress)
        {
            return;
        }

        if (doRotation)
        {
            Vector2 rotationForce = rotateJoystick.position;

            rotationForce.x *= rotationSpeed.x;
            rotationForce.y *= rotationSpeed.y;

            // Any nonzero axis counts as input. For example, a stick at (0.5, -0.2) with
            // rotationSpeed (10, 20) gives (5, -4), which becomes a relative torque of (4, 5, 0):
            // pitch from the negated y and yaw from x.
            if (rotationForce.x < 0 || rotationForce.x > 0 || rotationForce.y < 0 || rotationForce.y > 0)
            {
                if (lookAtTarget.enabled)
                {
                    // Manual steering suspends automatic look-at, so the two do not fight over the
                    // rotation.
                    lookAtTarget.enabled = false;
                }
                rigidbody.AddRelativeTorque(-rotationForce.y,rotationForce.x,0 ,ForceMode.Force);
            }
            else if(!lookAtTarget.enabled)
            {
                // Look-at resumes only after the stick is released and the spin has slowed below
                // 0.1, so the camera does not snap back while still turning.
                if (rigidbody.angularVelocity.magnitude < 0.1f)
                    lookAtTarget.enabled = true;
            }
        }

        if (doMovement)
        {
            Vector2 moveForce = moveJoystick.position;
  
            moveForce.x *= movementSpeed.x;
            moveForce.y *= movementSpeed.y;

            if (moveForce.x < 0 || moveForce.x > 0 || moveForce.y < 0 || moveForce.y > 0)
            {
                // Stick x strafes along local x and stick y pushes along local z. A stick at (0,
                // 1) with movementSpeed (5, 8) gives a forward force of 8.
                rigidbody.AddRelativeForce(moveForce.x,0,moveForce.y, ForceMode.Force);          
            }
            else if(rigidbody.velocity.magnitude < 0.1f)
            {
            }
        }
	}
}
