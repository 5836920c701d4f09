/*
 * Drives the lobby's Start or Ready button. Start finds the NetworkLobby and Manager, drops the
 * Manager commands recorded after the current scene, and sets the text key to Start for the Photon
 * master client and Ready otherwise. Each enable starts a coroutine that waits until this peer is
 * a master or Network client, then relabels a Network client's button as Ready. Once the lobby
 * reports loading, the whole UI root is hidden. A press picks the saved track, or the first one,
 * and loads it.
 */
using System.Collections;

using UnityEngine;

public class ButtonMultiplayerStart : MonoBehaviour
{
    private NetworkLobby lobby;
    private Manager m;

    #region MONO_BEHAVIOUR
    private void OnEnable()
    {       
        StartCoroutine(init());
    }

    private IEnumerator init()
    {
        //wait for the ready state to be activated
        while (!PhotonNetwork.isMasterClient && !Network.isClient) 
        {
            yield return new WaitForSeconds(0.1f);
        }// while
        
        //change local resourced label as a client
        if( Network.isClient)
        {
            UILocalize2 label = transform.FindChild("Label").GetComponent<UILocalize2>();
            if(label)
            {
                label.key = "Ready";
                label.OnLocalize(true);
            }

        }
 
     

    }

    void Start()
    {
        lobby = FindObjectOfType(typeof(NetworkLobby)) as NetworkLobby;
        if (lobby == null)
        {
            // Without a lobby the component is disabled, so Update, which reads lobby.isLoading,
            // is not called.
            enabled = false;
        }

        m = FindObjectOfType(typeof(Manager)) as Manager;

        if (m)
        {
            m.RemoveAllCommandsAfterScene(Application.loadedLevelName);
        }

        UILabelDynamic lbl = GetComponentInChildren<UILabelDynamic>();

		

        if(lbl)
        {
            if (PhotonNetwork.isMasterClient)
                lbl.TextKey = "Start";
            else
                lbl.TextKey = "Ready";
        }
    }
    
    void Update()
    {
        if (lobby.isLoading)
        {
            enabled = false;
            gameObject.transform.root.gameObject.SetActiveRecursively(false);
        }
    }

    #endregion
    private void OnPress(bool isPressed)
    {
        if (isPressed && lobby)
        {
            PlayerPrefsWrapper.SetInt("gameTime", 420);
			
            string name = PlayerPrefsWrapper.GetString("gameTrack", string.Empty);
            // An empty saved track falls back to the first entry of TrackListData; without that
            // asset the name stays empty.
            if (string.IsNullOrEmpty(name))
            {
                TrackListData tListData = TrackListData.Instance;				
                if( tListData )				
                    name = tListData.tracks[0].name;
			}
            
            LoadMultiplayerLevelCommand.Load(name);

            GameObject garageButton = GameObject.Find("garageButton");

            if (garageButton)
                garageButton.SetActiveRecursively(false);

            gameObject.SetActiveRecursively(false);
        }
    }
}
