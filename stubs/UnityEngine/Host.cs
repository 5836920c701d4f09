// Stand-in for the Unity engine's clock, input and log (Time, Input, Screen, Debug), and Host: not an
// engine API, the small host that the example and the tests use to step frames, set a frame's input
// and reset the engine's static state.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>Every Debug line: "Log: …", "Warning: …", "Error: …", "Exception: …".</summary>
		public static readonly List<string> Logs = new List<string>();
		/// <summary>Every level that Application.LoadLevel loaded, by name or number.</summary>
		public static readonly List<string> LoadedLevels = new List<string>();
		/// <summary>GUI and Gizmos draw calls, as text.</summary>
		public static readonly List<string> Draws = new List<string>();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		/// <summary>Empties the scene and resets clocks, input, PlayerPrefs, logs, loaded resources and stand-in services.</summary>
		public static void Reset()
		{
			foreach (GameObject go in Scene.objects.ToList()) { go.destroyed = true; go.components.ForEach(c => c.destroyed = true); }
			Scene.objects.Clear();
			Scene.pendingDestroy.Clear();
			Scene.coroutines.Clear();
			Scene.invokes.Clear();
			Scene.frame = 0;
			Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0;
			keysDown.Clear();
			Input.mouseButton = false;
			Input.mousePosition = Vector3.zero;
			Input.touches = new Touch[0];
			PlayerPrefs.values.Clear();
			Resources.cache.Clear();
			Random.generator = new System.Random(1);
			Logs.Clear();
			LoadedLevels.Clear();
			Draws.Clear();
			Application.loadedLevelName = "";
			Network.Reset();
			PhotonNetwork.Reset();
			PhotonHandler.SP = null;
			WheelInput.Instance.device = null;
		}

		/// <summary>Runs one frame of the given length.</summary>
		public static void Step(float deltaTime = 0.02f)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Time.realtimeSinceStartup += deltaTime;
			Scene.Frame();
			keysDown.Clear();
		}

		public static void Frames(int count, float deltaTime = 0.02f)
		{
			for (int i = 0; i < count; i++) Step(deltaTime);
		}

		/// <summary>Steps frames until the condition holds (true) or maxFrames ran (false); work off the main thread gets a moment each frame.</summary>
		public static bool RunUntil(Func<bool> condition, int maxFrames = 500, float deltaTime = 0.02f)
		{
			for (int i = 0; i < maxFrames; i++)
			{
				if (condition()) return true;
				Step(deltaTime);
				System.Threading.Thread.Sleep(2);
			}
			return condition();
		}

		/// <summary>Keys that count as pressed down in the next frame only.</summary>
		public static void PressKeys(params KeyCode[] keys) { keysDown.UnionWith(keys); }
		public static void SetMouse(bool buttonHeld, Vector3 position) { Input.mouseButton = buttonHeld; Input.mousePosition = position; }
		public static void SetTouches(params Touch[] touches) { Input.touches = touches; }
		/// <summary>Sends a message to every script in the scene, as the engine does for OnApplicationPause.</summary>
		public static void Broadcast(string message, object value) { Scene.Broadcast(message, value); }
		/// <summary>Another player joins this machine's Photon room.</summary>
		public static PhotonPlayer PhotonPlayerJoins(int id, string name)
		{
			var other = new PhotonPlayer(id, name);
			PhotonNetwork.Join(other);
			return other;
		}
		/// <summary>Plugs a steering wheel in (null unplugs it).</summary>
		public static void PlugWheel(Wheel wheel) { WheelInput.Instance.device = wheel; }
		/// <summary>Hands the calls that NetworkView.RPC buffered for other peers to an object that stands for a peer joining.</summary>
		public static void DeliverBufferedRPCs(GameObject to) { NetworkView.Deliver(to); }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float realtimeSinceStartup { get; internal set; }
	}

	public enum KeyCode { Return = 13, A = 97, D = 100, RightArrow = 275, LeftArrow = 276 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		internal static bool mouseButton;
		public static Vector3 mousePosition { get; internal set; }
		public static Touch[] touches { get; internal set; } = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static bool GetKeyDown(KeyCode key) { return Host.keysDown.Contains(key); }
		public static bool GetMouseButton(int button) { return button == 0 && mouseButton; }
	}

	public static class Screen
	{
		public static int width { get; set; } = 1024;
		public static int height { get; set; } = 768;
	}

	public static class Debug
	{
		static void Write(string kind, object message)
		{
			string line = kind + ": " + message;
			Host.Logs.Add(line);
			Console.WriteLine(line);
		}
		public static void Log(object message) { Write("Log", message); }
		public static void LogWarning(object message) { Write("Warning", message); }
		public static void LogError(object message) { Write("Error", message); }
		public static void LogException(Exception exception) { Write("Exception", exception); }
	}
}
