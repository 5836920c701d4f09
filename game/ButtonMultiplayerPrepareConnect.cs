/*
 * Logs an error and disables itself on Start; a press moves any NetworkLobby in the scene to
 * JointHostState.
 */
using UnityEngine;

public class ButtonMultiplayerPrepareConnect : MonoBehaviour
{
	private void Start()
	{
		Debug.LogError("prepare to delete. should i keep this ");
		enabled = false;
	}
	
	void OnPress(bool isPressed)
	{
	    if(isPressed)
		{
		 	NetworkLobby lobby = FindObjectOfType(typeof(NetworkLobby)) as NetworkLobby;
			if(lobby)
			{
				lobby.NextState("JointHostState");
			}
        
		}
	}
}
