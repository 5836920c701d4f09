using UnityEngine;

/// <summary>
/// On a car: OnGrass is set while the car is on grass (GrassTrigger).
/// </summary>
public class SkidChange : MonoBehaviour
{
	public bool OnGrass;
}
