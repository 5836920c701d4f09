/*
 * Yaws this object's local rotation toward one side while the car slides, but only in camera mode
 * 4. In any other mode the local rotation is zeroed each frame. The slide direction is read from
 * the DetectDonut component on the camera controller's target, fetched once and cached.
 */
using UnityEngine;


public class DriftCam : MonoBehaviour
{

    public CameraControl camCtrl;

    private DetectDonut detectDonut;

    // Use this for initialization
    private void Start()
    {
    }

    public Vector3 angleAxis;

    public float smoothTime = 0.3F;
    public float maxSpeed = 1f;
    public float maxSpeedIdle = 1f;
    public float maxAngle = 20f;
    /// <summary>
    /// Holds the smoothing velocity between frames; all three SmoothDampAngle calls share it.
    /// </summary>
    public float currentVelocity = 0f;

    // Update is called once per frame
    private void Update()
    {
        if (camCtrl == null) return;

        angleAxis = this.transform.localEulerAngles;

        if (camCtrl.m_currCamera != 4)
        {
            angleAxis.x = 0;
            angleAxis.y = 0;
            angleAxis.z = 0;

            this.transform.localEulerAngles = angleAxis;
            return;
        }

        if (camCtrl.Target == null) return;

        if (detectDonut == null)
            detectDonut = camCtrl.Target.GetComponent<DetectDonut>();

        angleAxis.x = 0;
        angleAxis.z = 0;
        // Angles between -1 and 1 form a dead zone that eases back to straight ahead.
        if (detectDonut.angle > 1f)
        {
            angleAxis.y = Mathf.SmoothDampAngle(angleAxis.y, maxAngle, ref currentVelocity, smoothTime, maxSpeed, Time.smoothDeltaTime);
        }
        else if (detectDonut.angle < -1f)
        {
            // 360 minus maxAngle is the same heading as minus maxAngle (340 for 20), and
            // SmoothDampAngle turns the short way round.
            angleAxis.y = Mathf.SmoothDampAngle(angleAxis.y, 360f - maxAngle, ref currentVelocity, smoothTime, maxSpeed, Time.smoothDeltaTime);
        }
        else
        {
            angleAxis.y = Mathf.SmoothDampAngle(angleAxis.y, 0f, ref currentVelocity, smoothTime, maxSpeed, Time.smoothDeltaTime);
        }

        this.transform.localEulerAngles = angleAxis;
    }
}
