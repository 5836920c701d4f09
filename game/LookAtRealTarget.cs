/*
 * Turns toward the target using real, unscaled time, so turning goes on while Time.timeScale is
 * zero.
 */
using UnityEngine;


/// <summary>
/// Look at the target from startup and keep turning
///   while moving
/// </summary>
public class LookAtRealTarget : MonoBehaviour
{
    public Transform target;
    public float damping = 1.0f;
    private void Awake()
    {
        // Seeds the clock, so the first delta covers one frame and not the time since startup.
        lastRealtime = Time.realtimeSinceStartup;
    }
    private float lastRealtime = 0.0f;

    private float getRealDeltaTime()
    {
        float diff = Time.realtimeSinceStartup - lastRealtime;
        lastRealtime = Time.realtimeSinceStartup;
        return diff;
    }

    private void LateUpdate()
    {
        if (!target) return;
		
		Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
		// The factor is real seconds times damping, so 0.02 s at damping 1 closes 2% of the
		// remaining angle.
		transform.rotation = Quaternion.Slerp(transform.rotation, rotation, getRealDeltaTime() * damping);
    }
}
