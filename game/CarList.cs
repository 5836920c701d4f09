using System;

using UnityEngine;

/// <summary>
/// Serialized so arrays of it can be edited in the inspector and stored in assets.
/// </summary>
[Serializable]
public class CarData
{
public string ID;
	/// <summary>The car's id is its model name.</summary>
	public string model { get { return ID; } }

}
public class CarList : MonoBehaviour
{
	public CarData[] cars;
	

}
