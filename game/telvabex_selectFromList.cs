/*
 * Cycles a label through a fixed list of strings, saving the choice in player prefs under prefKey
 * and sending it as a string array to the named function on forwardTo. Enabling restores the saved
 * entry or falls back to the first; each click advances one entry.
 */
using UnityEngine;

public class telvabex_selectFromList : MonoBehaviour {

	public string[] list;
	public UILabel label;
	public string prefKey;
	public GameObject forwardTo;
	public string function;
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnEnable()
	{
		// An empty list leaves the label untouched and sends nothing.
		if (list.Length > 0)
		{
			bool exists = false;
			string lookUp = PlayerPrefsWrapper.GetString(prefKey, string.Empty);
			foreach (string entry in list)
			{
				if (entry == lookUp)
				{
					exists = true;
					break;
				}
			}
			
			if (exists)
			{
				label.text = lookUp;
				if (forwardTo && function != string.Empty)
				{
					// For "all" the message carries the first Length-1 entries and drops the last;
					// list {"A","B","all"} sends {"A","B"}.
					if (label.text.ToLower() == "all")
					{
						string[] all = new string[list.Length - 1];
						for (int q = 0; q < all.Length; ++q)
						{
							all[q] = list[q];
						}
						
						forwardTo.SendMessage(function, all);
					}
					else
					{
						string[] ls = new string[]{label.text};
						forwardTo.SendMessage(function, ls);
					}
				}
			}
			else
			{
				// A missing or unknown saved value resets to the first entry.
				label.text = list[0];
				PlayerPrefsWrapper.SetString(prefKey, list[0]);
				if (forwardTo && function != string.Empty)
				{
					if (label.text.ToLower() == "all")
					{
						string[] all = new string[list.Length - 1];
						for (int q = 0; q < all.Length; ++q)
						{
							all[q] = list[q];
						}
						
						forwardTo.SendMessage(function, all);
					}
					else
					{
						string[] ls = new string[]{label.text};
						forwardTo.SendMessage(function, ls);
					}
				}
			}
		}
	}
	
	void OnClick()
	{
		for ( int q = 0; q < list.Length; ++q)
		{
			// If the label matches no entry, the click changes nothing.
			if (list[q] == label.text)
			{
				int index = q + 1;
				// Clicking past the last entry wraps to index 0.
				if (index >= list.Length)
					index = 0;
					
				label.text = list[index];
				PlayerPrefsWrapper.SetString(prefKey, list[index]);
				
				if (forwardTo && function != string.Empty)
				{
					if (label.text.ToLower() == "all")
					{
						string[] all = new string[list.Length - 1];
						for (int w = 0; w < all.Length; ++w)
						{
							all[w] = list[w];
						}
						
						forwardTo.SendMessage(function, all);
					}
					else
					{
						string[] ls = new string[]{label.text};
						forwardTo.SendMessage(function, ls);
					}
				}
				break;
			}
		}
	}
}
