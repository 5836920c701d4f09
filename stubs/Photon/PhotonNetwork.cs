// Stand-in for Photon Unity Networking (PhotonNetwork, PhotonPlayer, PhotonView, PhotonHandler,
// NetworkingPeer) and Photon3Unity3D's SupportClass. The game's server is not rebuilt: one offline
// room on this machine, of which this player is the master.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnityEngine;

public enum PhotonTargets { All = 0 }
public enum PhotonNetworkingMessage { OnLeftRoom = 3 }
public class PhotonMessageInfo { }

public class PhotonPlayer
{
	public readonly int ID;
	public readonly string name;
	public PhotonPlayer(int id, string name) { ID = id; this.name = name; }
	public bool isMasterClient { get { return PhotonNetwork.inRoom && PhotonNetwork.playerList[0] == this; } }
}

public static class PhotonNetwork
{
	static readonly List<PhotonPlayer> players = new List<PhotonPlayer>();
	static volatile bool isConnected;
	static volatile string roomName;

	public static PhotonPlayer player { get; } = new PhotonPlayer(1, "player");
	public static bool connected { get { return isConnected; } }
	public static bool inRoom { get { return roomName != null; } }
	public static bool isMasterClient { get { return inRoom; } }
	/// <summary>The players in the room, this one (the master) first.</summary>
	public static PhotonPlayer[] playerList { get { lock (players) return players.ToArray(); } }

	public static void ConnectUsingSettings(string version)
	{
		isConnected = true;
		if (PhotonHandler.SP == null) new GameObject("PhotonMono", typeof(PhotonHandler));
	}

	/// <summary>Drops the connection at once, from any thread, without callbacks.</summary>
	public static void ForceDisconnect()
	{
		isConnected = false;
		EmptyRoom();
	}

	static void EmptyRoom()
	{
		roomName = null;
		lock (players) players.Clear();
	}

	public static void ForceConnectUsingSettings(string version) { isConnected = true; }

	/// <summary>Creates the room and joins it as its master; the callbacks go to every script.</summary>
	public static bool CreateRoom(string name)
	{
		if (!connected || inRoom) { Debug.LogError("CreateRoom needs a connection and no room"); return false; }
		roomName = name;
		lock (players) players.Add(player);
		NetworkingPeer.Send("OnCreatedRoom");
		NetworkingPeer.Send("OnJoinedRoom");
		return true;
	}

	public static bool LeaveRoom()
	{
		if (!inRoom) return false;
		EmptyRoom();
		NetworkingPeer.SendMonoMessage(PhotonNetworkingMessage.OnLeftRoom);
		return true;
	}

	/// <summary>The master removes another player from the room.</summary>
	public static bool CloseConnection(PhotonPlayer kickPlayer)
	{
		if (!isMasterClient || kickPlayer == player) return false;
		lock (players) return players.Remove(kickPlayer);
	}

	/// <summary>Round trip to the room's server, which is this machine.</summary>
	public static int GetPing() { return 0; }

	internal static void Join(PhotonPlayer other) { lock (players) players.Add(other); }

	internal static void Reset()
	{
		ForceDisconnect();
		ExitGames.Client.Photon.SupportClass.generation++;
	}
}

public class PhotonHandler : MonoBehaviour
{
	public static PhotonHandler SP;
	void Awake() { SP = this; }
}

public static class NetworkingPeer
{
	/// <summary>Sends the callback to every script in the scene.</summary>
	public static void SendMonoMessage(PhotonNetworkingMessage method, params object[] parameters)
	{
		Send(method.ToString(), parameters.FirstOrDefault());
	}

	internal static void Send(string method, object parameter = null) { Host.Broadcast(method, parameter); }
}

/// <summary>RPCs reach the [RPC] methods on this view's object for targets that include this player.</summary>
public class PhotonView : MonoBehaviour
{
	public int prefix;

	public void RPC(string methodName, PhotonTargets target, params object[] parameters)
	{
		foreach (MonoBehaviour b in gameObject.GetComponents<MonoBehaviour>())
		{
			var m = b.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
			if (m != null && m.IsDefined(typeof(RPC), true)) m.Invoke(b, parameters);
		}
	}
}

namespace ExitGames.Client.Photon
{
	public static class SupportClass
	{
		internal static volatile int generation;

		/// <summary>Calls the method every 100 ms on a background thread while it returns true (until the host resets).</summary>
		public static void CallInBackground(Func<bool> myMethod)
		{
			int started = generation;
			new Thread(() => { while (started == generation && myMethod()) Thread.Sleep(100); }) { IsBackground = true }.Start();
		}
	}
}

namespace ExitGames.Client.GUI
{
	public enum GizmoType { WireSphere, Sphere, WireCube, Cube }
}
