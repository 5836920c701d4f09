/*
 * Leaves the Photon room when pressed and handles Photon failure and disconnect callbacks for the
 * multiplayer session. The failure callbacks share fail, which leaves the room, re-presses the
 * room-list button and removes the loading screen. A user press sets isPressedByUser, which stops
 * OnLeftRoom and OnDisconnectedFromPhoton from reopening the room list.
 */
using UnityEngine;

public class PhotonButtonMultiplayerEnd : MonoBehaviour
{
    bool isPressedByUser = false;

    void Start()
    {

    }

    void OnPress(bool isPressed)
    {
        if (isPressed)
        {
            isPressedByUser = true;
            if (PhotonNetwork.inRoom)
                PhotonNetwork.LeaveRoom();
        }
    }

    /// <summary>
    /// Shared by every failure callback below; re-sending OnPress to PhotonShowAllRoomsButton
    /// returns the player to the room list.
    /// </summary>
    void fail()
    {
        if (PhotonNetwork.inRoom)
            PhotonNetwork.LeaveRoom();

        if (PhotonShowAllRoomsButton.Instance)
        {
            PhotonShowAllRoomsButton.Instance.SendMessage("OnPress", true);
        }

        ProgressLoadingMultiLevel.DoDestroy();       
    }

    void OnPhotonCreateRoomFailed()
    {
        fail();
    }

    void OnPhotonJoinRoomFailed()
    {
        GuiManager.ShowFailedToJoinRoom();
        fail();
    }

    void OnConnectionFail()
    {
        fail();
    }

    void OnCustomAuthenticationFailed()
    {
        fail();
    }

    void OnFailedToConnectToPhoton(NetworkConnectionError info)
    {
        fail();
    }
    
    void OnLeftRoom()
    {
		// Recording stops before the press check, so it ends on any room leave.
		if(EveryplayManager.EnableEveryplay && EveryplayManager.EnableInMultiplayer && Everyplay.IsRecording())
		{
			EveryplayManager.StopRecord();
		}
		
        if (isPressedByUser)
            return;

        Debug.Log("ButtonMultiplayerEnd : OnDisconnectedFromServer ");

        if (PhotonShowAllRoomsButton.Instance)
        {
            PhotonShowAllRoomsButton.Instance.SendMessage("OnPress", true);
        }
    }

    void OnDisconnectedFromPhoton()
    {
        if (isPressedByUser)
            return;

        Debug.Log("ButtonMultiplayerEnd : OnDisconnectedFromServer ");

        if (PhotonShowAllRoomsButton.Instance)
        {
            PhotonShowAllRoomsButton.Instance.SendMessage("OnPress", true);
        }
    }

    void OnDestroy()
    {
        NetworkLobby lobby = NetworkLobby.Instance;
        // Destruction while the lobby is neither starting the game nor connecting counts as a user
        // press and leaves the room; it is skipped if already pressed.
        if (!isPressedByUser && lobby != null && lobby.state != "DoStartGame" && lobby.state != "DoConnect")
        {
            OnPress(true);
        }    
    }

    public void OnMasterClientSwitched(PhotonPlayer player)
    {
     
    }
}
