/*
 * Shows or hides objects from stored preferences: on Start and OnEnable each Activator's obj, with
 * its children, is active only when PlayerPrefsWrapper's string under key equals val; OnDisable
 * deactivates each non-null obj.
 */
using UnityEngine;

public class ActivateFromPlayerPref : MonoBehaviour
{
	public Activator[] activators;

	void Start()
	{
		DoActivate();
	}

	void DoActivate()
	{
		foreach (Activator a in activators)
		{
			string currentVal = PlayerPrefsWrapper.GetString(a.key);
			if (currentVal == a.val)
			{
				a.obj.SetActiveRecursively(true);
			}
			else
			{
				a.obj.SetActiveRecursively(false);
			}
		}
	}

	void OnEnable()
	{
		DoActivate();
	}

	void OnDisable()
	{
		foreach (Activator a in activators)
		{
			if (a != null && a.obj != null)
			{
				a.obj.SetActiveRecursively(false);
			}
		}
	}

	[System.Serializable]
	public class Activator
	{
		public string key;
		public string val;
		public GameObject obj;
	}
}
