// Stand-in for Visualizer Studio's animation-state modifier: the controller range it is given.
using UnityEngine;

public class VisAnimationStatePropertyModifier : MonoBehaviour
{
	public float minControllerValue;
	public float maxControllerValue = 1;
}
