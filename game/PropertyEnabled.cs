/*
 * Serializable record pairing a property name and id with an enabled flag.
 */
using UnityEngine;

[System.Serializable]

public class PropertyEnabled  {

	public string pName;

	public bool enabledValue;
	public int id;
}
