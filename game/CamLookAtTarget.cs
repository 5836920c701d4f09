/*
 * Copies the target's rotation and sits at a fixed world-axis offset from it. With the defaults, a
 * target at (0,0,0) puts the camera at (10,5,10).
 */
using UnityEngine;

public class CamLookAtTarget : MonoBehaviour
{
    public Transform target;
    public float distance = 10f;
    public float height = 5f;

    private void Start()
    {
    }

    private void LateUpdate()
    {
        if (!target) return;

        transform.rotation = target.rotation;
        transform.position = new Vector3((target.position.x + distance), (target.position.y + height), (target.position.z + distance));
    }
}
