/*
 * On click, finds a NetworkLobby in the scene and, if one exists, calls its NextState with
 * "JointHostState".
 */
using UnityEngine;

public class ButtonMultiplayerJoin : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	void OnClick () {
        NetworkLobby lobby = FindObjectOfType(typeof(NetworkLobby)) as NetworkLobby;
        if(lobby)
            lobby.NextState("JointHostState");
	}
}
