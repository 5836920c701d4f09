using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the history of commands across levels and the loading screens shown by key.
/// </summary>
public class Manager : MonoBehaviour
{
	static Manager instance;

	/// <summary>A release build: debug logs are left out.</summary>
	public bool Release;

	readonly List<Command> commands = new List<Command>();
	readonly Dictionary<string, bool> loading = new Dictionary<string, bool>();

	/// <summary>The scene's manager; one is made when the scene has none.</summary>
	public static Manager Instance
	{
		get
		{
			if (!instance)
			{
				instance = FindObjectOfType<Manager>() ?? new GameObject("Manager").AddComponent<Manager>();
			}
			return instance;
		}
	}

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	public void AddCommand(Command command)
	{
		commands.Add(command);
	}

	/// <summary>Takes the newest command out of the history; null when it is empty.</summary>
	public Command PopLastCommand()
	{
		if (commands.Count == 0)
		{
			return null;
		}
		Command last = commands[commands.Count - 1];
		commands.RemoveAt(commands.Count - 1);
		return last;
	}

	/// <summary>Drops the commands made since the named level was entered.</summary>
	public void RemoveAllCommandsAfterScene(string sceneName)
	{
		while (commands.Count > 0 && commands[commands.Count - 1].scene == sceneName)
		{
			commands.RemoveAt(commands.Count - 1);
		}
	}

	/// <summary>
	/// Shows a loading screen under the key until HideLoading(key), with the key as its text when
	/// showKey; the two other flags change nothing on this screen.
	/// </summary>
	public void ShowLoading(string key, bool showKey, bool flag2, bool flag3)
	{
		loading[key] = showKey;
	}

	public void HideLoading(string key)
	{
		loading.Remove(key);
	}

	void OnGUI()
	{
		foreach (KeyValuePair<string, bool> screen in loading)
		{
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), screen.Value ? screen.Key : string.Empty);
		}
	}
}
