// Stand-in for the Unity engine's built-in components (lights, cameras, audio, animation, physics)
// and immediate-mode drawing (GUI, Gizmos): they hold state only; nothing is rendered or simulated.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Light : Behaviour
	{
		public float intensity { get; set; } = 1;
		public float range { get; set; } = 10;
	}

	public class LensFlare : Behaviour { }

	public class Camera : Behaviour { public Rect rect { get; set; } = new Rect(0, 0, 1, 1); }

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public bool loop { get; set; }
		/// <summary>Clips played with PlayOneShot, oldest first.</summary>
		public readonly List<AudioClip> oneShots = new List<AudioClip>();
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { oneShots.Add(clip); }
	}

	public class Animator : Behaviour
	{
		/// <summary>Triggers set, oldest first.</summary>
		public readonly List<string> triggers = new List<string>();
		public void SetTrigger(string name) { triggers.Add(name); }
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

	public class AnimationState
	{
		public string name { get; internal set; }
		public float length { get; internal set; }
		public float time { get; set; }
		public WrapMode wrapMode { get; set; }
		internal bool playing;
	}

	/// <summary>Clips by name; the played clip's time advances each frame, and a Once clip stops at its length.</summary>
	public class Animation : Behaviour
	{
		readonly List<AnimationState> states = new List<AnimationState>();

		/// <summary>Adds a clip of the given length (the game's clips are art that is not here).</summary>
		public void AddClip(string name, float length) { states.Add(new AnimationState { name = name, length = length }); }

		public AnimationState this[string name] { get { return states.FirstOrDefault(s => s.name == name); } }
		public bool IsPlaying(string name) { return this[name]?.playing == true; }
		public bool Play() { return states.Count > 0 && Play(states[0].name); }

		public bool Play(string name)
		{
			AnimationState state = this[name];
			if (state == null) return false;
			foreach (AnimationState s in states) s.playing = false;
			state.playing = true;
			state.time = 0;
			return true;
		}

		/// <summary>The blend is not simulated: the clip plays at once.</summary>
		public void CrossFade(string name, float fadeLength) { Play(name); }

		internal void Advance(float deltaTime)
		{
			if (!enabled) return;
			foreach (AnimationState s in states.Where(s => s.playing))
			{
				s.time += deltaTime;
				if (s.wrapMode == WrapMode.Once && s.time >= s.length) s.playing = false;
			}
		}
	}

	public enum ForceMode { Force = 0 }

	/// <summary>Holds velocities; relative force and torque change them over the current frame (unit mass).</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }
		public void AddRelativeForce(float x, float y, float z, ForceMode mode) { velocity += transform.rotation * new Vector3(x, y, z) * Time.deltaTime; }
		public void AddRelativeTorque(float x, float y, float z, ForceMode mode) { angularVelocity += transform.rotation * new Vector3(x, y, z) * Time.deltaTime; }
	}

	public class Collider : Component
	{
		bool on = true;
		public bool enabled { get { return on; } set { on = value; } }
	}

	public class WheelCollider : Collider
	{
		public float radius { get; set; } = 0.5f;
		public float suspensionDistance { get; set; } = 0.1f;
	}

	public class Collision
	{
		public Collision(Transform transform) { this.transform = transform; }
		public Transform transform { get; }
	}

	public enum TextAnchor { MiddleCenter = 4 }
	public class GUIStyle { public TextAnchor alignment { get; set; } }
	public class GUISkin : ScriptableObject { public GUIStyle label { get; } = new GUIStyle(); }

	/// <summary>Draw calls are kept as text in Host.Draws.</summary>
	public static class GUI
	{
		public static GUISkin skin { get; } = new GUISkin();
		public static void Box(Rect position, string text) { Host.Draws.Add("Box " + position + " " + text); }
		public static void Label(Rect position, string text) { Host.Draws.Add("Label " + position + " " + text); }
		public static void DrawTexture(Rect position, Texture image) { Host.Draws.Add("DrawTexture " + position + " " + image?.name); }
		public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords) { Host.Draws.Add("DrawTexture " + position + " " + image?.name + " " + texCoords); }
	}

	public static class Gizmos
	{
		public static Color color { get; set; }
		public static void DrawCube(Vector3 center, Vector3 size) { Host.Draws.Add("Cube " + center + " " + size + " " + color); }
		public static void DrawWireCube(Vector3 center, Vector3 size) { Host.Draws.Add("WireCube " + center + " " + size + " " + color); }
		public static void DrawSphere(Vector3 center, float radius) { Host.Draws.Add("Sphere " + center + " " + radius + " " + color); }
		public static void DrawWireSphere(Vector3 center, float radius) { Host.Draws.Add("WireSphere " + center + " " + radius + " " + color); }
	}

	public enum SystemLanguage { English = 10 }
}

namespace UnityEngine.CrashLog
{
	public static class CrashReporting
	{
		public static void Init(string appId, string version, string userName) { Debug.Log("Crash reporting started for " + appId + " " + version); }
	}
}
