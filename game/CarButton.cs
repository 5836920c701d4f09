using UnityEngine;

/// <summary>
/// A button for one car: SetCar gives it the car and selects it in grid.
/// </summary>
public class CarButton : MonoBehaviour
{
	public UIGridSelected grid;
	public string car;

	public void SetCar(string id)
	{
		car = id;
		grid.Selected = gameObject;
	}
}
