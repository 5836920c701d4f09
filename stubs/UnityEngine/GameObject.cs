// Stand-in for the Unity engine's scene objects (GameObject, Component, Behaviour, MonoBehaviour,
// Transform): not the engine, a plain runtime that lets the game's scripts run here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf_ = true, inScene, keepOnLoad;
		public Transform transform { get; }

		public GameObject(string name) : this(name, true, true) { }
		public GameObject(string name, params Type[] components) : this(name)
		{
			foreach (Type t in components) AddComponent(t);
		}

		internal GameObject(string name, bool scene, bool register)
		{
			this.name = name;
			inScene = scene;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			if (register) Scene.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelf_; } }
		public bool activeInHierarchy { get { return activeSelf_ && (transform.parentT == null ? inScene : transform.parentT.gameObject.activeInHierarchy); } }
		internal bool activeInTree { get { return activeSelf_ && (transform.parentT == null || transform.parentT.gameObject.activeInTree); } }

		/// <summary>Legacy: reads whether the object is active in the hierarchy, sets it like SetActive.</summary>
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public void SetActive(bool value)
		{
			if (activeSelf_ == value) return;
			var before = Scene.Subtree(this).ToDictionary(g => g, g => g.activeInHierarchy);
			activeSelf_ = value;
			Scene.Activated(this, before);
		}

		/// <summary>Legacy: sets this object and every descendant active or inactive.</summary>
		public void SetActiveRecursively(bool value)
		{
			var before = Scene.Subtree(this).ToDictionary(g => g, g => g.activeInHierarchy);
			foreach (GameObject g in before.Keys) g.activeSelf_ = value;
			Scene.Activated(this, before);
		}

		public static GameObject Find(string name)
		{
			string[] parts = name.Split('/', StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length == 0) return null;
			var first = Scene.objects.Where(g => g && g.name == parts[0] && (!name.StartsWith("/") || g.transform.parentT == null));
			foreach (GameObject g in first)
			{
				Transform t = g.transform;
				for (int i = 1; i < parts.Length && t != null; i++) t = t.FindChild(parts[i]);
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null) AddComponent(r.type);
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			Scene.FillSerialized(c, 0);
			components.Add(c);
			if (activeInHierarchy && c is MonoBehaviour mb) Scene.Wake(mb);
			return c;
		}

		public Component GetComponent(Type type) { return components.FirstOrDefault(c => c && type.IsInstanceOfType(c)); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c && c.GetType().Name == type); }
		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().Where(c => c).ToArray(); }

		public T GetComponentInChildren<T>() where T : Component { return GetComponentsInChildren<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component
		{
			return Scene.Subtree(this).Where(g => includeInactive || g.activeInTree).SelectMany(g => g.GetComponents<T>()).ToArray();
		}
		/// <summary>
		/// Every parent is searched, whether or not its object is active. Unity's
		/// GetComponentInParent, called without an includeInactive flag, returns components only
		/// from active objects.
		/// </summary>
		public T GetComponentInParent<T>() where T : Component
		{
			for (Transform t = transform; t != null; t = t.parentT)
				if (t.gameObject.GetComponent<T>() is T found) return found;
			return null;
		}

		public void SendMessage(string methodName) { Scene.Send(this, methodName, Scene.NoArg, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { Scene.Send(this, methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { Scene.Send(this, methodName, value, options); }
		public void SendMessageUpwards(string methodName) { SendMessageUpwards(methodName, SendMessageOptions.RequireReceiver); }
		public void SendMessageUpwards(string methodName, SendMessageOptions options)
		{
			bool any = false;
			for (Transform t = transform; t != null; t = t.parentT)
				any |= Scene.Send(t.gameObject, methodName, Scene.NoArg, SendMessageOptions.DontRequireReceiver);
			if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		internal override string GetName() { return gameObject.name; }
		internal override void SetName(string value) { gameObject.name = value; }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }
		/// <summary>
		/// Only the overload that skips inactive objects exists here. Unity also has an overload
		/// that takes an includeInactive flag.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.GetComponentsInChildren<T>(); }

		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObject.SendMessage(methodName, value, options); }
		public void SendMessageUpwards(string methodName, SendMessageOptions options) { gameObject.SendMessageUpwards(methodName, options); }

		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public NetworkView networkView { get { return GetComponent<NetworkView>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
	}

	public class Behaviour : Component
	{
		internal bool enabledState = true;

		/// <summary>Turning a script on or off on an active object runs its OnEnable or OnDisable.</summary>
		public bool enabled
		{
			get { return enabledState; }
			set
			{
				if (enabledState == value) return;
				enabledState = value;
				if (this is MonoBehaviour mb && gameObject.activeInHierarchy)
				{
					if (value) Scene.Wake(mb);
					else Scene.Send(mb, "OnDisable");
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Scene.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, Scene.NoArg); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			var routine = Scene.Invoke(this, methodName, value, out _) as IEnumerator;
			return routine == null ? null : Scene.StartCoroutine(this, routine, methodName);
		}

		public void StopCoroutine(string methodName) { Scene.StopCoroutines(c => c.owner == this && c.methodName == methodName); }
		public void StopCoroutine(IEnumerator routine) { Scene.StopCoroutines(c => c.owner == this && c.routines.Contains(routine)); }
		public void StopAllCoroutines() { Scene.StopCoroutines(c => c.owner == this); }

		/// <summary>Calls the method after the given game time.</summary>
		public void Invoke(string methodName, float time) { Scene.invokes.Add((this, methodName, Time.time + time)); }
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		/// <summary>Reparenting keeps the world position and rotation.</summary>
		public Transform parent
		{
			get { return parentT; }
			// The setter restores only the world position and rotation after the move and leaves
			// localScale as it was. Unity's parent setter also adjusts localScale so that the
			// world scale stays the same.
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentT?.children.Remove(this);
				parentT = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Transform root { get { return parentT == null ? this : parentT.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

		/// <summary>A direct child by name, or a descendant by a "a/b" path.</summary>
		public Transform FindChild(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}

		internal Vector3 TransformPoint(Vector3 p)
		{
			Vector3 q = localPosition + localRotation * Vector3.Scale(localScale, p);
			return parentT == null ? q : parentT.TransformPoint(q);
		}

		internal Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 local = (parentT == null ? p : parentT.InverseTransformPoint(p)) - localPosition;
			local = Quaternion.Inverse(localRotation) * local;
			return new Vector3(local.x / localScale.x, local.y / localScale.y, local.z / localScale.z);
		}

		public Vector3 position
		{
			get { return parentT == null ? localPosition : parentT.TransformPoint(localPosition); }
			set { localPosition = parentT == null ? value : parentT.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
			set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}

		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value.x, value.y, value.z); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public void LookAt(Transform target) { if (target != null) LookAt(target.position); }
		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }
	}
}
