// Stand-in for the Unity engine's player loop, messages and coroutines: not the engine, a plain
// runtime that lets the game's scripts run here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal string methodName;
		internal readonly Stack<IEnumerator> routines = new Stack<IEnumerator>();
		internal object waitFor;
		internal float until;
		internal int lastFrame, lastPhase;
		internal bool done;
	}

	public sealed class WaitForSeconds { internal readonly float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public sealed class WaitForEndOfFrame { }

	internal static class Scene
	{
		internal static readonly object NoArg = new object();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> pendingDestroy = new List<Object>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static int frame, phase;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal static IEnumerable<GameObject> Subtree(GameObject go)
		{
			yield return go;
			foreach (Transform child in go.transform.children.ToList())
				foreach (GameObject g in Subtree(child.gameObject)) yield return g;
		}

		internal static IEnumerable<MonoBehaviour> Behaviours(GameObject go) { return go.components.OfType<MonoBehaviour>().Where(b => b).ToList(); }

		static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1).OrderBy(m => m.GetParameters().Length).FirstOrDefault();
			return methods[(type, name)] = found;
		}

		/// <summary>Calls a script's method by name with no or one argument; exceptions are logged as the engine does.</summary>
		internal static object Invoke(MonoBehaviour b, string name, object arg, out bool found)
		{
			MethodInfo m = Method(b.GetType(), name);
			found = m != null;
			if (m == null) return null;
			var args = m.GetParameters().Length == 0 ? new object[0] : new[] { arg == NoArg ? null : arg };
			try { return m.Invoke(b, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			catch (ArgumentException e) { Debug.LogException(e); }
			return null;
		}

		/// <summary>An engine message: a method returning IEnumerator runs as a coroutine.</summary>
		internal static bool Send(MonoBehaviour b, string name, object arg = null)
		{
			object result = Invoke(b, name, arg ?? NoArg, out bool found);
			if (result is IEnumerator routine) StartCoroutine(b, routine, null);
			return found;
		}

		internal static bool Send(GameObject go, string name, object arg, SendMessageOptions options)
		{
			bool any = false;
			if (go.activeInHierarchy)
				foreach (MonoBehaviour b in Behaviours(go)) any |= Send(b, name, arg);
			if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + name + " has no receiver!");
			return any;
		}

		/// <summary>Sends a message to every script on the active scene objects.</summary>
		internal static void Broadcast(string name, object arg = null)
		{
			foreach (GameObject go in objects.ToList().Where(g => g && g.activeInHierarchy))
				foreach (MonoBehaviour b in Behaviours(go)) Send(b, name, arg);
		}

		internal static void Wake(MonoBehaviour b)
		{
			if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
			if (b && b.enabledState && b.gameObject.activeInHierarchy) Send(b, "OnEnable");
		}

		/// <summary>Runs Awake/OnEnable or OnDisable on the objects whose activeInHierarchy changed.</summary>
		internal static void Activated(GameObject root, Dictionary<GameObject, bool> before)
		{
			foreach (GameObject go in Subtree(root).ToList())
			{
				bool now = go.activeInHierarchy;
				if (!before.TryGetValue(go, out bool was) || was == now) continue;
				foreach (MonoBehaviour b in Behaviours(go))
				{
					if (now) Wake(b);
					else
					{
						if (b.awoken && b.enabledState) Send(b, "OnDisable");
						StopCoroutines(c => c.owner == b);
					}
				}
			}
		}

		/// <summary>Null fields that the engine's serializer would fill: strings, arrays, lists and [Serializable] classes.</summary>
		internal static void FillSerialized(object target, int depth)
		{
			if (depth > 6 || !(target is MonoBehaviour || depth > 0)) return;
			foreach (FieldInfo f in Object.OwnFields(target.GetType()))
			{
				// Only public fields are filled here; Unity's serializer also fills non-public
				// fields marked SerializeField, which this stub leaves null.
				if (f.IsStatic || f.IsInitOnly || !f.IsPublic || f.GetValue(target) != null) continue;
				Type t = f.FieldType;
				object value = null;
				if (t == typeof(string)) value = "";
				else if (t.IsArray) value = Array.CreateInstance(t.GetElementType(), 0);
				else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) value = Activator.CreateInstance(t);
				else if (t.IsClass && t.IsSerializable && !typeof(Object).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null)
				{
					value = Activator.CreateInstance(t);
					FillSerialized(value, depth + 1);
				}
				if (value != null) f.SetValue(target, value);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = owner, methodName = methodName };
			c.routines.Push(routine);
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		internal static void StopCoroutines(Func<Coroutine, bool> which)
		{
			foreach (Coroutine c in coroutines.Where(which).ToList()) { c.done = true; coroutines.Remove(c); }
		}

		static void Advance(Coroutine c)
		{
			c.lastFrame = frame;
			c.lastPhase = phase;
			try
			{
				while (!c.done)
				{
					IEnumerator top = c.routines.Peek();
					if (!top.MoveNext())
					{
						c.routines.Pop();
						if (c.routines.Count == 0) { c.done = true; coroutines.Remove(c); }
						continue;
					}
					object y = top.Current;
					if (y is IEnumerator nested) { c.routines.Push(nested); continue; }
					c.waitFor = y;
					if (y is WaitForSeconds w) c.until = Time.time + w.seconds;
					return;
				}
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				c.done = true;
				coroutines.Remove(c);
			}
		}

		static bool Ready(Coroutine c, bool endOfFrame)
		{
			if (c.done || !c.owner || !c.owner.gameObject.activeInHierarchy) return false;
			if (endOfFrame) return c.waitFor is WaitForEndOfFrame && c.lastPhase < phase;
			switch (c.waitFor)
			{
				case WaitForEndOfFrame _: return false;
				case WaitForSeconds _: return Time.time >= c.until;
				case Coroutine other: return other.done;
				case WWW www: return www.isDone;
				default: return c.lastFrame < frame;
			}
		}

		static void RunCoroutines(bool endOfFrame)
		{
			phase++;
			coroutines.RemoveAll(c => !c.owner);
			foreach (Coroutine c in coroutines.ToList())
				if (Ready(c, endOfFrame)) Advance(c);
		}

		static void Each(string message, Func<MonoBehaviour, bool> when)
		{
			foreach (GameObject go in objects.ToList())
				foreach (MonoBehaviour b in Behaviours(go))
					if (b && b.enabledState && b.gameObject.activeInHierarchy && when(b)) Send(b, message);
		}

		/// <summary>One frame: Start, Update, invokes, coroutines, animations, LateUpdate, OnGUI, end-of-frame coroutines, then the frame's destroys.</summary>
		internal static void Frame()
		{
			frame++;
			// The frame sends no FixedUpdate and runs no physics step, unlike Unity's player loop,
			// which calls FixedUpdate on scripts.
			Each("Start", b => !b.started && (b.started = true));
			Each("Update", b => b.started);
			foreach (var call in invokes.Where(i => i.at <= Time.time).ToList())
			{
				invokes.Remove(call);
				if (call.owner) Send(call.owner, call.method);
			}
			RunCoroutines(false);
			foreach (Animation a in Object.FindObjectsOfType(typeof(Animation)).Cast<Animation>()) a.Advance(Time.deltaTime);
			Each("LateUpdate", b => b.started);
			// OnGUI is sent once per frame here, while Unity calls it once for each GUI event, so
			// at least once for layout and once for repaint.
			Each("OnGUI", b => b.started);
			RunCoroutines(true);
			foreach (Object o in pendingDestroy.ToList()) DestroyNow(o);
			pendingDestroy.Clear();
		}

		internal static void DestroyNow(Object obj)
		{
			if (!obj) return;
			if (obj is GameObject go)
			{
				foreach (GameObject g in Subtree(go).Reverse().ToList())
				{
					foreach (Component c in g.components.ToList()) DestroyNow(c);
					g.destroyed = true;
					objects.Remove(g);
				}
				go.transform.parentT?.children.Remove(go.transform);
				return;
			}
			var comp = obj as Component;
			if (comp is MonoBehaviour b)
			{
				if (b.awoken && b.enabledState && b.gameObject.activeInHierarchy) Send(b, "OnDisable");
				if (b.awoken) Send(b, "OnDestroy");
				StopCoroutines(c => c.owner == b);
			}
			obj.destroyed = true;
			comp?.gameObject.components.Remove(comp);
		}
	}

}
