using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The multiplayer lobby: its state, the master server's address, the Photon room and the pings
/// that the players share.
/// </summary>
[RequireComponent(typeof(PhotonView))]
public class NetworkLobby : MonoBehaviour
{
	public static NetworkLobby Instance;
	public static bool EnableSwitchMasterServer;
	public static string photonVersion = "1.0";

	/// <summary>The state named in the last NextState.</summary>
	public string state;
	public bool isLoading;
	public string MasterServerIP = "127.0.0.1";
	public int MasterServerPort = 23466;

	readonly Dictionary<(PhotonPlayer, string), int> pings = new Dictionary<(PhotonPlayer, string), int>();

	/// <summary>Seconds since 1970 (UTC).</summary>
	public static long NowSecs
	{
		get { return System.DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }
	}

	public PhotonView photonView
	{
		get { return GetComponent<PhotonView>(); }
	}

	void Awake()
	{
		Instance = this;
	}

	/// <summary>A race with others: this player is in a Photon room.</summary>
	public static bool IsMultiplayer()
	{
		return PhotonNetwork.inRoom;
	}

	public void NextState(string next)
	{
		state = next;
	}

	/// <summary>Connects to Photon if needed, creates a room named after the track and waits until in it.</summary>
	public IEnumerator Create_Room(string track)
	{
		if (!PhotonNetwork.connected)
		{
			PhotonNetwork.ConnectUsingSettings(photonVersion);
		}
		if (PhotonNetwork.CreateRoom(track))
		{
			while (!PhotonNetwork.inRoom)
			{
				yield return null;
			}
		}
	}

	[RPC]
	void setPlayerPing(PhotonPlayer player, string playerName, int ping)
	{
		pings[(player, playerName)] = ping;
	}

	/// <summary>The ping last shared for the player's row; 0 before any.</summary>
	public int GetPlayerPing(PhotonPlayer player, string playerName)
	{
		int ping;
		pings.TryGetValue((player, playerName), out ping);
		return ping;
	}
}
