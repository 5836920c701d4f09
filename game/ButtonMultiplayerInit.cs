/*
 * Message handlers for a multiplayer lobby radio button; Start logs an error and disables the
 * component. Activate and DeActivate move the NetworkLobby found in the scene to InitState or
 * EndState. A disconnect or failed connection re-sends Activate while the button's radio state is
 * active, which puts the lobby back into InitState. OnSelectItem reads the level picked in the
 * NetworkLevelSelection grid and shows its player limit. The three change coroutines poll until
 * this peer is a Photon master client or a Network client, then look up a change button's Label
 * and the lobby.
 */
using System.Collections;
using UnityEngine;

public class ButtonMultiplayerInit : MonoBehaviour
{
	
#region MONO_BEHAVIOUR
	void Start ()
	{
		Debug.LogError("prepare to delete. should i keep this ");
		enabled = false;
	}
	
	void OnClick()
	{	
		
	}

	private void DeActivate()
	{
		 NetworkLobby lobby = FindObjectOfType(typeof(NetworkLobby)) as NetworkLobby;
        if (lobby)
        {
            lobby.NextState("EndState");
        }
	}
	
	private void Activate()
	{
		
		 NetworkLobby lobby = FindObjectOfType(typeof(NetworkLobby)) as NetworkLobby;
        if (lobby)
        {
            lobby.NextState("InitState");
        }
	}
	
	public void OnDisconnectedFromServer()
	{
		if(!Manager.Instance.Release)
			Debug.Log("ButtonMultiplayerInit OnDisconnectedFromServer");
		UIRadioButton rButton = gameObject.GetComponent<UIRadioButton>();
		// A failure restarts the lobby only while this radio button is active.
		if(rButton.isActive)
		{
			gameObject.SendMessage("Activate");
		}
	}
	
	private  void OnFailedToConnect(NetworkConnectionError info)
	{
		if(!Manager.Instance.Release)
			Debug.Log("ButtonMultiplayerInit : Failed To Connect info: " + info);
		
		UIRadioButton rButton = gameObject.GetComponent<UIRadioButton>();
		if(rButton.isActive)
		{
			gameObject.SendMessage("Activate");
		}
		
	}
	
	private void OnSelectItem()
	{
			NetworkLobby lobby = FindObjectOfType(typeof(NetworkLobby)) as NetworkLobby;
        if (lobby)
        {
            

			// Every UIGridSelected in the scene is fetched and the first one named
			// NetworkLevelSelection is used; the loop breaks after it.
			UIGridSelected[] grids = FindObjectsOfType(typeof(UIGridSelected)) as UIGridSelected[];

			foreach(UIGridSelected grid in grids)
			{
				if(grid.name == "NetworkLevelSelection")
				{
					
					LevelInformation lInfo = grid.Selected.GetComponent<LevelInformation>();
					
					
					if(!Manager.Instance.Release)
					    Debug.Log("ButtonMultiplayerStart level changed to " + lInfo.name);
					
										GameObject mpLabel =	GameObject.Find("NetWorkMaxPlayersLabel");
					
					if(mpLabel)
					{
						UILabel label = mpLabel.GetComponent<UILabel>();
						// For a level whose maxPlayers is 8, the label reads "8".
						label.text = lInfo.data.maxPlayers.ToString();
					}
					break;
				}
			}
        }
    }
	
	private IEnumerator OnModeChanged()
	{
		// Polls every 0.1 s and exits as soon as either flag is true; while neither is true, the
		// coroutine keeps waiting.
		while (!PhotonNetwork.isMasterClient && !Network.isClient)	
		{
			yield return new WaitForSeconds(0.1f);	
		}// while
		
		multiplayer_changeModeButton comp =  FindObjectOfType(typeof(multiplayer_changeModeButton)) as multiplayer_changeModeButton;
		
		if(comp)
		{
		   // FindChild needs a child named Label under the button.
		   UILabel modeLabel =   comp.transform.FindChild("Label").GetComponent<UILabel>();
			NetworkLobby lobby = FindObjectOfType(typeof(NetworkLobby)) as NetworkLobby; 
			
			if(lobby)
			{
				
			}
		}
	}
	
    private IEnumerator OnLapesChanged()
	{
		while (!PhotonNetwork.isMasterClient && !Network.isClient)	
		{
			yield return new WaitForSeconds(0.1f);	
		}// while
		
		multiplayer_changeLap comp =  FindObjectOfType(typeof(multiplayer_changeLap)) as multiplayer_changeLap;
		
		if(comp)
		{
		   UILabel label =   comp.transform.FindChild("Label").GetComponent<UILabel>();
			NetworkLobby lobby = FindObjectOfType(typeof(NetworkLobby)) as NetworkLobby; 
			
			if(lobby)
			{
				
			}
		}
	}

	private IEnumerator OnMaxPlayerChanged()
	{
		while (!PhotonNetwork.isMasterClient && !Network.isClient)	
		{
			yield return new WaitForSeconds(0.1f);	
		}// while
		
		multiplayer_changeMaxPlayers comp =  FindObjectOfType(typeof(multiplayer_changeMaxPlayers)) as multiplayer_changeMaxPlayers;
		
		if(comp)
		{
		   UILabel label =   comp.transform.FindChild("Label").GetComponent<UILabel>();
			NetworkLobby lobby = FindObjectOfType(typeof(NetworkLobby)) as NetworkLobby; 
			
			if(lobby)
			{
				
			}
		}
	}

#endregion

}
