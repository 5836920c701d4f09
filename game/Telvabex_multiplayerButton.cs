/*
 * Holds two private GameObject fields; Start, Activate and DeActivate run no code.
 */
using UnityEngine;

public class Telvabex_multiplayerButton : MonoBehaviour {
	private GameObject multiPlayerMain;
	private GameObject serverScreen;

	// Use this for initialization
	void Start () {
	}
	
	void Activate()
	{
	}
	
	void DeActivate()
	{
	}
}
