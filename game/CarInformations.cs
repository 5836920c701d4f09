using UnityEngine;

/// <summary>
/// Points at the car object shown for this car slot.
/// </summary>
public class CarInformations : MonoBehaviour
{
	public GameObject carInstance;
}
