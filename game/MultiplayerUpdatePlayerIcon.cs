/*
 * Fills one lobby player row from the sibling MultiplayerPlayerInformation and keeps its ping
 * label updated. Fix sets name and state, marks the local player red, shows the icon only for the
 * server and switches the background to its '_d' variant when ready, then starts _update, which
 * refreshes the ping every second through the NetworkLobby.
 */
using UnityEngine;
using System.Collections;

public class MultiplayerUpdatePlayerIcon : MonoBehaviour 
{
	public UITextureDynamic icon;
	public UITextureDynamic background;
	public UILabelDynamic nameLabel;
	public UILabelDynamic stateLabel;
    public UILabelDynamic pingLabel;
	
	void Start () 
    {
        
    }

    void Fix()
    {
        MultiplayerPlayerInformation pInfo = gameObject.GetComponent<MultiplayerPlayerInformation>();

        nameLabel.TextKey = pInfo.name;
        stateLabel.TextKey = pInfo.state;

        if (pInfo.player == PhotonNetwork.player)
        {
            nameLabel.color = Color.red;
        }
        else
        {

        }

        if (pInfo.isServer)
        {
            icon.enabled = true;
        }
        else
        {
            icon.enabled = false;
        }

        if (pInfo.readyToStart)
        {
            background.File += "_d";
			// A ready master client reads 'Started'; any other ready player reads 'Ready'.
			if(pInfo.player.isMasterClient)
			{
				stateLabel.TextKey = "Started";
			}
			else
			{
            	stateLabel.TextKey = "Ready";
			}
        }

        StartCoroutine(_update(pInfo));
    }

    private IEnumerator _update(MultiplayerPlayerInformation info)
    {
        // Found once per coroutine; the loop then reads and sends pings through this lobby.
        NetworkLobby lobby = FindObjectOfType(typeof(NetworkLobby)) as NetworkLobby;

        while (true)
        {
            if (info.player == PhotonNetwork.player)
            {
                pingLabel.TextKey = "-";

                // Each player measures its own ping and, when the lobby view's prefix is 0,
                // broadcasts it to all for its own row.
                if (lobby.photonView.prefix == 0)
                {
                    lobby.photonView.RPC("setPlayerPing", PhotonTargets.All, info.player, info.name, PhotonNetwork.GetPing());
                }
            }
            else
            {
                // Other players' rows read the value the lobby holds for them.
                int ping = lobby.GetPlayerPing(info.player, info.name);

                pingLabel.TextKey = ping.ToString();
            }
      
            // One-second interval between refreshes for both local and remote rows.
            yield return new WaitForSeconds(1.0f);
        }
    }

	
}
