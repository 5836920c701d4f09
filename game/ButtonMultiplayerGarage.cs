/*
 * Holds the name of a menu scene to load and logs an error on Start.
 */
using UnityEngine;

public class ButtonMultiplayerGarage : MonoBehaviour
{
    public string menuToLoad = "garage_menu";

	private void Start()
	{
		Debug.LogError("Is this used?!!!");
	}
}
