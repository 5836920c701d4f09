using UnityEngine;

/// <summary>
/// The race camera rig: m_currCamera is the camera view in use, Target the car followed.
/// </summary>
public class CameraControl : MonoBehaviour
{
	public int m_currCamera;
	public Transform Target;
}
