/*
 * Points the object at an aim point that chases the target, with the chase step scaled by real,
 * unscaled time. Start puts the aim point on the target, or one unit ahead if there is no target,
 * and resets the clock.
 */
using UnityEngine;


/// <summary>
/// Look at the target from startup and keep turning
///   while moving
/// </summary>
public class LookAtTheTarget : MonoBehaviour
{
    public Transform target;
    public float moveSpeed = 1f;

    private Vector3 currentTargetPos = Vector3.zero;

    private void OnAwake()
    {
        lastRealtime = Time.realtimeSinceStartup;
    }

    private void Start()
    {
        if (target == null)
        {

			this.currentTargetPos = transform.position + transform.forward;
        }
        else
        {
			this.currentTargetPos = target.transform.position;
		}

        lastRealtime = Time.realtimeSinceStartup;
    }

    private float deltaTime = 0.0f;
    private float lastRealtime = 0.0f;

    private float getRealDeltaTime()
    {
        float diff = Time.realtimeSinceStartup - lastRealtime;
        lastRealtime = Time.realtimeSinceStartup;
        return diff;
    }

    private void Update()
    {
        float rdt = getRealDeltaTime();

        // A gap over half a second, such as a pause or a load stall, skips one frame. The clock
        // was already reset above, so the next frame measures normally.
        if (rdt > 0.5f) return;
        if(target == null) return;

        Vector3 _targetPos = target.transform.position;
        Vector3 posDiff = _targetPos - this.currentTargetPos;

        // With the target 10 units away, 0.02 s at moveSpeed 1 moves the aim point 0.2 units.
        this.currentTargetPos += posDiff * rdt * moveSpeed;

        this.transform.LookAt(this.currentTargetPos);
    }
}
