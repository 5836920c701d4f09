/*
 * Starts hosting a multiplayer game. When the button is enabled it shows the server name from
 * saved preferences. A press saves that name back, sets the A9 preference to 1 and moves the
 * NetworkLobby found in the scene to CreateHostState. The static Create attaches a new instance to
 * another object and presses it at once. If a lobby is found, that object then gets the onSucceed
 * message after the state change.
 */
using UnityEngine;

public class ButtonMultiplayerCreate : MonoBehaviour
{
    public UILabel serverLabel;
	[HideInInspector]
	public GameObject sender;
	[HideInInspector]
	public string onSucceed;
	[HideInInspector]
	public string onFailed;
    private void Start()
    {
        logFlurry();
    }

    private void logFlurry()
    {
    }

    private void OnEnable()
    {
        if (serverLabel)
        {
            serverLabel.text = PlayerPrefsWrapper.GetString("serverName", "enter server name");
        }
    }

    private void create()
    {

        NetworkLobby lobby = FindObjectOfType(typeof(NetworkLobby)) as NetworkLobby;

        if (lobby)
        {
            // A component added by Create has no serverLabel, so the saved name is left as it was.
            if (serverLabel != null)
            {
                PlayerPrefsWrapper.SetString("serverName", serverLabel.text);
            }

            lobby.NextState("CreateHostState");
			
			
			// Only Create sets sender and onSucceed; a press in the UI has no one to call back.
			// onFailed is never sent.
			if (sender != null)
				sender.SendMessage(onSucceed);
			
        }
    }

    public void OnPress(bool isPressed)
    {
        if (isPressed)
        {
            PlayerPrefsWrapper.SetInt("A9", 1);
            create();
        }
    }
	
	public static void Create(GameObject sender,string onFinishCall,string onFailCall)
	{
		ButtonMultiplayerCreate comp = sender.AddComponent<ButtonMultiplayerCreate>();		
		comp.sender = sender;
		comp.onSucceed = onFinishCall;
		comp.onFailed = onFailCall;
		comp.OnPress(true);
	}
	

}
