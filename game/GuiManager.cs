using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opens GUI screens, one copy each, from the prefabs of the same names in Resources, and shows
/// timed messages.
/// </summary>
public class GuiManager : MonoBehaviour
{
	static readonly List<GameObject> screens = new List<GameObject>();
	static UILabel message;

	/// <summary>Opens the screen over the open ones, under the object named parentName ("" for none).</summary>
	public static void PushGui(string gui, string parentName)
	{
		if (GameObject.Find(gui))
		{
			return;
		}
		GameObject go = (GameObject)Instantiate(Resources.Load(gui));
		go.name = gui;
		GameObject parent = GameObject.Find(parentName);
		if (parent) go.transform.parent = parent.transform;
		screens.Add(go);
	}

	/// <summary>Closes the open screens, then opens this one.</summary>
	public static void SetGui(string gui, string parentName)
	{
		ClearGui();
		PushGui(gui, parentName);
	}

	/// <summary>Closes every screen opened here.</summary>
	public static void ClearGui()
	{
		foreach (GameObject go in screens)
		{
			if (!go) continue;
			go.SetActive(false);
			Destroy(go);
		}
		screens.Clear();
	}

	public static void ShowFailedToJoinRoom()
	{
		GuiManager gui = FindObjectOfType<GuiManager>();
		if (gui) gui.ShowMessage("Failed to join room", 7f, Color.red);
	}

	/// <summary>Shows the text in a label named "OkMessage" under this object for the given seconds.</summary>
	public void ShowMessage(string text, float seconds, Color color)
	{
		DestroyOkMessage();
		message = new GameObject("OkMessage", typeof(UILabel)).GetComponent<UILabel>();
		message.transform.parent = transform;
		message.text = text;
		message.color = color;
		StartCoroutine(Hide(message.gameObject, seconds));
	}

	IEnumerator Hide(GameObject go, float seconds)
	{
		yield return new WaitForSeconds(seconds);
		Destroy(go);
	}

	/// <summary>Takes the shown message away before its time.</summary>
	public static void DestroyOkMessage()
	{
		if (message) Destroy(message.gameObject);
	}
}
