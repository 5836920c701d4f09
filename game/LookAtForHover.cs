/*
 * Turns this object toward target each frame with a Slerp whose speed climbs from 0 toward
 * maxSpeed by 0.1 per second; enabling or disabling the component restarts that climb at 0.
 */
using UnityEngine;

public class LookAtForHover : MonoBehaviour
{
    public Transform target;
    private Transform mTrans;
    public float speed = 1f;
    public float maxSpeed = 1f;

    void OnEnable ()
    {
        speed = 0;
    }

    void OnDisable ()
    {
        speed = 0;    
    }

    void Start () { mTrans = transform; }

    // Update is called once per frame
    void Update ()
    {
        if (target != null)
        {
            speed = Mathf.MoveTowards(speed, maxSpeed, Time.deltaTime * 0.1f);
            Vector3 dir = target.position - mTrans.position;
            float mag = dir.magnitude;

            // Skips targets that almost coincide with this object, because LookRotation of a
            // near-zero direction has no usable facing.
            if (mag > 0.001f)
            {
                Quaternion targetRotation = Quaternion.LookRotation(dir);
                // With speed 1 at 60 fps, each frame covers about 1.7% of the remaining angle.
                mTrans.rotation = Quaternion.Slerp(mTrans.rotation, targetRotation, Mathf.Clamp01(speed * Time.deltaTime));
            }
        }
    }
}
