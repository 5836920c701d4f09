/*
 * When its item is selected, stores the child label's text key as the area plate and links it to
 * the first car that has an instance, through NumbersPlatesPrefabs.
 */
using UnityEngine;

public class NumberPlateSelect : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnSelectItem()
	{
		var thisLabel = GetComponentInChildren<UILabelDynamic>();
		if (thisLabel) 
		{
			var carInf = FindObjectsOfType(typeof(CarInformations)) as CarInformations[];

			foreach (var cinf in carInf) 
			{
				if(cinf.carInstance)
				{
					var npp =(NumbersPlatesPrefabs) FindObjectOfType(typeof(NumbersPlatesPrefabs));
					if(npp)
					{

						PlayerPrefsWrapper.SetString("car_areaplate",thisLabel.TextKey);
						npp.LinkToCar(cinf.carInstance,thisLabel.TextKey,NumberPlateSetter.player_code_plate,NumberPlateSetter.player_number_plate);
				        EncryptedPlayerPrefs.SetInt("car_areaplate_setted",1);
					}
					// Only the first car with an instance is handled, even when no
					// NumbersPlatesPrefabs is found.
					break;
				}				
			}
		}
	}
	void OnUnSelectItem()
	{
		
	}
}
