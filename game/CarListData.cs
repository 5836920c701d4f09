/*
 * Lookups into the carsList asset in Resources, loaded again on each static call. GetDataOf
 * matches IDs ignoring case and returns the first hit or null. GetDataAt logs an error and returns
 * null for an index outside the array.
 */
using System;
using UnityEngine;


public  class CarListData : ScriptableObject
{
    public CarData[] cars;

	CarData getCar(string carName)
	{
		
		
		return null;
	}
	
	public static CarListData Get()
    {
        CarListData asset = (CarListData)Resources.Load("carsList", typeof(CarListData));
     
        return asset;
    }
	
    public static CarData GetDataOf(string car)
    {
        CarListData asset = (CarListData)Resources.Load("carsList", typeof(CarListData));
        foreach (CarData i in asset.cars)
        {
            if (i.ID.ToLower() == car.ToLower())
            {
                return i;
            }
        }
       

       
       
       
       
        return null;
    }

    public static CarData GetDataAt(int index)
    {
        if (index < 0)
        {
            Debug.LogError("ModeData index less than 0");
            return null;
        }


        CarListData asset = (CarListData)Resources.Load("carsList", typeof(CarListData));

        // Length itself is out of range: with 3 cars, index 3 returns null.
        if (index >= asset.cars.Length)
        {
            Debug.LogError("ModeData index is out of range");
            return null;
        }
        return asset.cars[index];
    }
   
}
