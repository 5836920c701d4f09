using UnityEngine;

/// <summary>
/// The number plate: LinkToCar puts it on a car with its area, code and number.
/// </summary>
public class NumbersPlatesPrefabs : MonoBehaviour
{
	public GameObject car;
	public string area;
	public string code;
	public string number;

	public void LinkToCar(GameObject car, string area, string code, string number)
	{
		this.car = car;
		this.area = area;
		this.code = code;
		this.number = number;
	}
}
