// Stand-in for the Unity engine (UnityEngine.Object and its scene registry): not the engine, a plain
// runtime that lets the game's scripts run here. Only the members the game calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using LitJson;

namespace UnityEngine
{
	public enum HideFlags { None = 0, HideInHierarchy = 1, HideAndDontSave = 61 }
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute { public Type type; public RequireComponent(Type type) { this.type = type; } }
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

	public class Object
	{
		internal bool destroyed;
		string objectName = "";

		public string name { get { return GetName(); } set { SetName(value); } }
		internal virtual string GetName() { return objectName; }
		internal virtual void SetName(string value) { objectName = value; }

		public HideFlags hideFlags { get; set; }

		static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !Dead(o); }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		/// <summary>Removes the object after the current frame (OnDestroy runs then).</summary>
		public static void Destroy(Object obj) { if (obj) Scene.pendingDestroy.Add(obj); }
		public static void DestroyImmediate(Object obj) { Scene.DestroyNow(obj); }

		/// <summary>Keeps the object's root through Application.LoadLevel.</summary>
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go) go.transform.root.gameObject.keepOnLoad = true;
		}

		public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

		/// <summary>Objects of the type on active scene objects.</summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			var active = Scene.objects.Where(go => go && go.activeInHierarchy);
			if (typeof(GameObject).IsAssignableFrom(type)) return active.ToArray();
			return active.SelectMany(go => go.components).Where(c => c && type.IsInstanceOfType(c)).ToArray();
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Instantiate(original);
			Transform t = (copy as GameObject)?.transform ?? (copy as Component)?.transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// Copies a GameObject hierarchy with its components' fields (references inside the copied
		/// hierarchy point at the copies), or a ScriptableObject with its serialized data.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			if (original is ScriptableObject)
			{
				var clone = (Object)JsonMapper.ToObject(JsonMapper.ToJson(original), original.GetType());
				clone.name = original.name + "(Clone)";
				return clone;
			}
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null) return (Object)original.MemberwiseClone();
			var map = new Dictionary<Object, Object>();
			GameObject root = CloneTree(source, null, map);
			root.name = source.name + "(Clone)";
			foreach (var pair in map)
				if (pair.Value is Component c && !(c is Transform)) CopyFields(pair.Key, c, map);
			root.inScene = true;
			Scene.Activated(root, Scene.Subtree(root).ToDictionary(g => g, g => false));
			return original is Component ? map[original] : root;
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(source.name, true, true);
			go.activeSelf_ = source.activeSelf_;
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.parentT = parent;
			parent?.children.Add(go.transform);
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Where(c => !(c is Transform)))
			{
				var copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.gameObject = go;
				if (c is Behaviour b) ((Behaviour)copy).enabledState = b.enabledState;
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children.ToList()) CloneTree(child.gameObject, go.transform, map);
			return go;
		}

		static readonly Type[] engineBases = { typeof(Component), typeof(Behaviour), typeof(MonoBehaviour) };

		internal static IEnumerable<FieldInfo> OwnFields(Type type)
		{
			for (Type t = type; t != null && !engineBases.Contains(t) && t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					yield return f;
		}

		static void CopyFields(Object from, Component to, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in OwnFields(from.GetType()))
			{
				object v = f.GetValue(from);
				if (v is Object o && map.TryGetValue(o, out Object mapped)) v = mapped;
				f.SetValue(to, v);
			}
		}
	}

	public class ScriptableObject : Object { }

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}
}
