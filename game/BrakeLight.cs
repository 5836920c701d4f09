/*
 * Each frame, swaps one material slot on the car body: the lit material while the brake or
 * handbrake input is positive, the unlit one otherwise.
 */
using UnityEngine;

public class BrakeLight : MonoBehaviour
{
	public GameObject carBody;
	public Material[] brakeMaterials;
	public int brakeMaterialIndex = 0;
	
	private CarControl car;
	
	void Start()
	{
		// CarControl must be on this same GameObject.
		car = (CarControl) GetComponent("CarControl");
	}
	
	void Update()
	{
		if(carBody == null)
			return;
		
		if (car.brakeInput > 0.0f || car.handbrakeInput > 0.0f)
		{
			//set the Brake light material
			Material[] mats = carBody.renderer.materials;
			mats[brakeMaterialIndex] = brakeMaterials[1];
			carBody.renderer.materials = mats;
		}
		else
		{
			//set the Brake light material
			Material[] mats = carBody.renderer.materials;
			mats[brakeMaterialIndex] = brakeMaterials[0];
			carBody.renderer.materials = mats;
		}
	}
}
