/*
 * On Start, logs an error and disables this component so Unity stops its per-frame callbacks;
 * Activate and DeActivate run no code.
 */
using UnityEngine;

public class Telvabex_singlePlayerButton : MonoBehaviour {
    private GameObject singlePlayerArena;
    private GameObject singlePlayer_buttons;

    // Use this for initialization
    void Start () {
        Debug.LogError("prepare to delete. should i keep this ");

        enabled = false;
			
	}
	
    void Activate()
    {
    }

    void DeActivate()
    {
    }
}
