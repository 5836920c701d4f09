// Stand-in for the Unity engine's assets and services (Resources, PlayerPrefs, Application, WWW,
// textures, materials, meshes): not the engine, a plain runtime that holds their state.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using LitJson;

namespace UnityEngine
{
	/// <summary>
	/// Loads from the Resources folder beside the program: .txt → TextAsset, .json → the requested
	/// ScriptableObject type, .prefab → a GameObject (one line per object: its path from the root, "."
	/// for the root, then its component type names, split at spaces, or at tabs if the line has one,
	/// for names with spaces), .wav/.ogg → an AudioClip. Missing → null.
	/// </summary>
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
		static string Folder { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		public static Object Load(string path, Type type)
		{
			string key = path + "|" + type.FullName;
			if (cache.TryGetValue(key, out Object hit)) return hit;
			string dir = Path.GetDirectoryName(Path.Combine(Folder, path)), file = Path.GetFileName(path);
			string found = Directory.Exists(dir) ? Directory.GetFiles(dir, file + ".*").FirstOrDefault() : null;
			if (found == null) return null;
			Object asset = null;
			string text = File.ReadAllText(found);
			switch (Path.GetExtension(found))
			{
				case ".txt": asset = new TextAsset { text = text }; break;
				case ".json": if (typeof(ScriptableObject).IsAssignableFrom(type) && !type.IsAbstract) asset = (Object)JsonMapper.ToObject(text, type); break;
				case ".prefab": asset = Prefab(file, text); break;
				case ".wav": case ".ogg": asset = new AudioClip(); break;
			}
			if (asset == null || !type.IsInstanceOfType(asset)) return null;
			asset.name = file;
			return cache[key] = asset;
		}

		static GameObject Prefab(string name, string text)
		{
			var root = new GameObject(name, false, false);
			foreach (string line in text.Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0))
			{
				string[] words = line.Split(line.Contains('\t') ? '\t' : ' ', StringSplitOptions.RemoveEmptyEntries);
				Transform t = root.transform;
				if (words[0] != ".")
					foreach (string part in words[0].Split('/'))
					{
						Transform child = t.FindChild(part);
						if (child == null)
						{
							child = new GameObject(part, false, false).transform;
							child.parentT = t;
							t.children.Add(child);
						}
						t = child;
					}
				foreach (string typeName in words.Skip(1)) t.gameObject.AddComponent(TypeByName(typeName));
			}
			return root;
		}

		internal static Type TypeByName(string name)
		{
			return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name) ?? a.GetType("UnityEngine." + name)).FirstOrDefault(t => t != null)
				?? throw new TypeLoadException("No component type " + name);
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory: unlike Unity, whose PlayerPrefs come back in the next run,
		/// nothing reads PlayerPrefs.txt back, so a new process starts with no keys.
		/// </summary>
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0) { return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }

		/// <summary>Writes every key to PlayerPrefs.txt under Application.persistentDataPath.</summary>
		public static void Save()
		{
			File.WriteAllLines(Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"), values.Select(p => p.Key + "\t" + p.Value));
		}
	}

	public static class Application
	{
		static string dataPath;

		/// <summary>From the UNITY_PERSISTENT_DATA_PATH environment variable, else a folder of this process under the temp folder.</summary>
		public static string persistentDataPath
		{
			get
			{
				if (dataPath == null)
				{
					dataPath = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH")
						?? Path.Combine(Path.GetTempPath(), "unity-data-" + Environment.ProcessId);
					Directory.CreateDirectory(dataPath);
				}
				return dataPath;
			}
		}

		public static bool runInBackground { get; set; }
		public static string loadedLevelName { get; internal set; } = "";

		/// <summary>
		/// Loading by number leaves loadedLevelName unchanged in this stub, whereas Unity also
		/// reports the name of a level loaded by index.
		/// </summary>
		public static void LoadLevel(int index) { Load(index.ToString()); }
		public static void LoadLevel(string name) { loadedLevelName = name; Load(name); }

		/// <summary>No scenes are written: loading removes the objects not kept by DontDestroyOnLoad after this frame.</summary>
		static void Load(string level)
		{
			Host.LoadedLevels.Add(level);
			Debug.Log("Loaded level " + level);
			foreach (GameObject go in Scene.objects.Where(g => g.transform.parentT == null && !g.keepOnLoad)) Object.Destroy(go);
		}

		/// <summary>
		/// This only logs the address; Unity opens it in the system browser.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
	}

	/// <summary>A real HTTP request: GET, or POST of the form's fields.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient();
		readonly Task task;
		byte[] data = new byte[0];
		public string url { get; }
		public string error { get; private set; }

		public WWW(string url) : this(url, null) { }
		public WWW(string url, WWWForm form)
		{
			this.url = url;
			task = Fetch(form);
		}

		async Task Fetch(WWWForm form)
		{
			try
			{
				HttpResponseMessage response = form == null ? await client.GetAsync(url) : await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
				data = await response.Content.ReadAsByteArrayAsync();
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e) { error = e.Message; }
		}

		public bool isDone { get { return task.IsCompleted; } }
		public byte[] bytes { get { return data; } }
		public string text { get { return System.Text.Encoding.UTF8.GetString(data); } }
		/// <summary>
		/// Unlike Unity, which decodes the image, this keeps only the PNG's size, so every pixel
		/// reads as transparent black until SetPixel sets it.
		/// </summary>
		public Texture2D texture { get { return Texture2D.FromPng(data); } }
	}

	public enum FilterMode { Point, Bilinear }
	public enum TextureFormat { ARGB32 = 5 }

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
		public FilterMode filterMode { get; set; }
	}

	public class Texture2D : Texture
	{
		byte[] png;
		readonly Dictionary<(int, int), Color> pixels = new Dictionary<(int, int), Color>();

		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }

		/// <summary>A PNG's size from its header; other data gives the engine's 8x8 error texture.</summary>
		internal static Texture2D FromPng(byte[] data)
		{
			bool isPng = data.Length > 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G';
			int Int(int at) { return data[at] << 24 | data[at + 1] << 16 | data[at + 2] << 8 | data[at + 3]; }
			return new Texture2D(isPng ? Int(16) : 8, isPng ? Int(20) : 8) { png = isPng ? data : null };
		}

		public void SetPixel(int x, int y, Color color) { pixels[(x, y)] = color; }
		public Color GetPixel(int x, int y) { return pixels.TryGetValue((x, y), out Color c) ? c : new Color(0, 0, 0, 0); }
		public void Apply() { }
		/// <summary>
		/// This gives back the bytes the texture was downloaded from, or null for a texture built
		/// with the constructor, instead of encoding its pixels as Unity does.
		/// </summary>
		public byte[] EncodeToPNG() { return png; }

		/// <summary>Packs the textures side by side in one row (a new row past maxSize); returns their UV rects.</summary>
		public Rect[] PackTextures(Texture2D[] textures, int padding, int maximumAtlasSize)
		{
			var placed = new List<(float x, float y, Texture2D t)>();
			int x = 0, y = 0, rowHeight = 0, w = 0;
			foreach (Texture2D t in textures)
			{
				if (x > 0 && x + t.width > maximumAtlasSize) { x = 0; y += rowHeight + padding; rowHeight = 0; }
				placed.Add((x, y, t));
				x += t.width + padding;
				w = Math.Max(w, x - padding);
				rowHeight = Math.Max(rowHeight, t.height);
			}
			width = w;
			height = y + rowHeight;
			return placed.Select(p => new Rect(p.x / width, p.y / height, (float)p.t.width / width, (float)p.t.height / height)).ToArray();
		}
	}

	public class Shader : Object
	{
		/// <summary>
		/// Any name gives a new shader here; Unity returns null for a shader it cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>(), scales = new Dictionary<string, Vector2>();
		public Material(Shader shader) { this.shader = shader; }
		public Shader shader { get; set; }
		public Texture mainTexture { get; set; }
		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public void SetTextureScale(string propertyName, Vector2 scale) { scales[propertyName] = scale; }
		public Vector2 GetTextureOffset(string propertyName) { return offsets.TryGetValue(propertyName, out Vector2 v) ? v : Vector2.zero; }
		public Vector2 GetTextureScale(string propertyName) { return scales.TryGetValue(propertyName, out Vector2 v) ? v : new Vector2(1, 1); }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices { get; set; } = new Vector3[0];
		public Vector2[] uv { get; set; } = new Vector2[0];
		public int[] triangles { get; set; } = new int[0];
		public void Clear() { vertices = new Vector3[0]; uv = new Vector2[0]; triangles = new int[0]; }
		public void RecalculateNormals() { }
		public void RecalculateBounds() { }
	}

	public class MeshFilter : Component
	{
		Mesh own;
		/// <summary>As in the engine, a filter without a mesh is given a new empty one when asked for it.</summary>
		public Mesh mesh { get { return own ?? (own = new Mesh()); } set { own = value; } }
	}

	public class Renderer : Component
	{
		public Material[] materials { get; set; } = new Material[0];
		/// <summary>As in the engine, a renderer without a material is given a new one when asked for it.</summary>
		public Material material
		{
			get { if (materials.Length == 0) materials = new[] { new Material(Shader.Find("Diffuse")) }; return materials[0]; }
			set { materials = materials.Length > 0 ? materials.Select((m, i) => i == 0 ? value : m).ToArray() : new[] { value }; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class AudioClip : Object { }
}
