/*
 * Ends the multiplayer lobby session. A user press moves the NetworkLobby to EndState. A failed
 * connection does the same and also pops and undoes the last command stored by Manager, while an
 * unexpected disconnect only undoes that command. The isPressedByUser flag tells a user exit apart
 * from a network drop. Destroying the button without a press, while the lobby is not in
 * DoStartGame or DoConnect, ends the session as if it were pressed.
 */
using UnityEngine;

public class ButtonMultiplayerEnd : MonoBehaviour
{
    private NetworkLobby lobby;
    private bool isPressedByUser = false;

#region MONO_BEHAVIOUR
    private void Start()
    {
        lobby = FindObjectOfType(typeof(NetworkLobby)) as NetworkLobby;		
    }

    #endregion

    private void OnPress(bool isPressed)
    {

        if (isPressed && lobby)
        {
            // Set first so a disconnect caused by this exit skips the undo in
            // OnDisconnectedFromServer, and OnDestroy does not press again.
            isPressedByUser = true;
            lobby.NextState("EndState");
        }
    }

    private void OnFailedToConnect(NetworkConnectionError info)
    {
        if (!Manager.Instance.Release)
        	Debug.Log("ButtonMultiplayerEnd : OnFailedToConnect ");

        if (lobby)
        {
            lobby.NextState("EndState");
            Manager m = FindObjectOfType(typeof(Manager)) as Manager;
            if (m)
            {
                Command cmd = m.PopLastCommand();
                cmd.UnDo();
            }

        }
    }

    private void OnFailedToConnectToMasterServer(NetworkConnectionError info)
    {
        if (!Manager.Instance.Release)
        	Debug.Log("ButtonMultiplayerEnd : OnFailedToConnectToMasterServer ");

        if (lobby)
        {
            lobby.NextState("EndState");
            Manager m = FindObjectOfType(typeof(Manager)) as Manager;
            if (m)
            {
                Command cmd = m.PopLastCommand();
                cmd.UnDo();
            }

        }
    }

    private void OnDisconnectedFromServer(NetworkDisconnection info)
    {
        if (isPressedByUser) return;
        if (!Manager.Instance.Release)
        	Debug.Log("ButtonMultiplayerEnd : OnDisconnectedFromServer ");

        if (lobby)
        {
            Manager m = FindObjectOfType(typeof(Manager)) as Manager;
            
            if (m)
            {
                Command cmd = m.PopLastCommand();
                cmd.UnDo();
            }
        }
    }

    private void OnDestroy()
    {
        if (isPressedByUser == false && lobby != null && lobby.state != "DoStartGame" && lobby.state != "DoConnect")
        {
            OnPress(true);
        }
    }
}
