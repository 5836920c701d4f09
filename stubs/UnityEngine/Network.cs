// Stand-in for the Unity engine's old networking (Network, NetworkView, HostData, Ping): offline.
// This machine is neither client nor server and has no peers; calls buffered for others are kept
// until Host.DeliverBufferedRPCs hands them to an object that stands for a peer joining later.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Method)] public class RPC : Attribute { }
	public enum RPCMode { OthersBuffered = 3 }
	public enum MasterServerEvent { HostListReceived = 4 }
	public enum NetworkConnectionError { NoError = 0, ConnectionFailed = 15 }
	public enum NetworkDisconnection { LostConnection = 20, Disconnected = 19 }
	public enum ConnectionTesterStatus { Error = -2, Undetermined = -1 }
	public struct NetworkMessageInfo { }

	public class HostData
	{
		public string gameName = "", comment = "";
		public int connectedPlayers, playerLimit;
		public string[] ip = new string[0];
	}

	public static class Network
	{
		internal static readonly List<(string method, object[] args)> buffered = new List<(string, object[])>();
		public static bool isClient { get { return false; } }
		static int testStartedInFrame = -1;
		/// <summary>Non-blocking: Undetermined while the test runs; no connection tester answers here, so from the next frame on it is an Error.</summary>
		public static ConnectionTesterStatus TestConnection()
		{
			if (testStartedInFrame < 0) testStartedInFrame = Scene.frame;
			return Scene.frame > testStartedInFrame ? ConnectionTesterStatus.Error : ConnectionTesterStatus.Undetermined;
		}
		internal static void Reset() { buffered.Clear(); testStartedInFrame = -1; }
	}

	public class NetworkView : Behaviour
	{
		public int group { get; set; }
		/// <summary>Offline, every view belongs to this machine.</summary>
		public bool isMine { get { return true; } }
		public void RPC(string name, RPCMode mode, params object[] args) { Network.buffered.Add((name, args)); }

		/// <summary>Runs the buffered calls on the [RPC] methods of the object's scripts.</summary>
		internal static void Deliver(GameObject to)
		{
			foreach (var call in Network.buffered)
				foreach (MonoBehaviour b in Scene.Behaviours(to))
					b.GetType().GetMethod(call.method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, call.args);
		}
	}

	/// <summary>An address on this machine answers by the next frame, as the engine's ping is never done when made; others never do.</summary>
	public class Ping
	{
		readonly int madeInFrame = Scene.frame;
		readonly bool local;
		public Ping(string address)
		{
			ip = address;
			local = address == "127.0.0.1" || address == "localhost";
		}
		public string ip { get; }
		public bool isDone { get { return local && Scene.frame > madeInFrame; } }
		public int time { get { return isDone ? 0 : -1; } }
		public void DestroyPing() { }
	}
}
