using UnityEngine;

/// <summary>
/// On a car: angle is the signed angle in degrees from where the car points to where it moves,
/// positive when it slides to its right.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
public class DetectDonut : MonoBehaviour
{
	public float angle;

	void Update()
	{
		Vector3 local = Quaternion.Inverse(transform.rotation) * rigidbody.velocity;
		angle = Mathf.Atan2(local.x, local.z) * Mathf.Rad2Deg;
	}
}
