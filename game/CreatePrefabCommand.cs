using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Opens screens made from the prefabs of the same names in Resources, under a view object, and
/// records itself in Manager's history; UnDo closes them and shows the screen they replaced.
/// </summary>
public class CreatePrefabCommand : Command
{
	readonly List<GameObject> created = new List<GameObject>();
	GameObject replaced;

	/// <summary>
	/// Screens already open are not opened again; when all are open nothing is done. A non-empty
	/// message is sent to each new screen.
	/// </summary>
	public static void Do(string[] prefabs, AddToPoolProperty.AddType addType, string viewName, string message)
	{
		string[] toOpen = prefabs.Where(p => GameObject.Find(p) == null).ToArray();
		if (toOpen.Length == 0)
		{
			return;
		}
		CreatePrefabCommand command = new CreatePrefabCommand();
		GameObject view = GameObject.Find(viewName);
		Transform parent = view ? view.transform : null;
		if (parent != null && addType == AddToPoolProperty.AddType.ReplaceLast)
		{
			foreach (Transform child in parent)
			{
				if (child.gameObject.activeSelf) command.replaced = child.gameObject;
			}
			if (command.replaced) command.replaced.SetActive(false);
		}
		foreach (string prefab in toOpen)
		{
			GameObject go = (GameObject)Object.Instantiate(Resources.Load(prefab));
			go.name = prefab;
			go.transform.parent = parent;
			if (message != string.Empty) go.SendMessage(message, null, SendMessageOptions.DontRequireReceiver);
			command.created.Add(go);
		}
		Manager.Instance.AddCommand(command);
	}

	public override void UnDo()
	{
		foreach (GameObject go in created)
		{
			Object.Destroy(go);
		}
		if (replaced) replaced.SetActive(true);
	}
}
