/*
 * Logs an error when started; enabling and clicking do nothing.
 */
using UnityEngine;

public class telvabex_multplayerContinue : MonoBehaviour {

	public UILabel serverLabel;
	void Start ()
	{		
		Debug.LogError("prepare for delete, should i keep this");
	}
	
	void OnEnable()
	{
	}
	
	void OnClick()
	{
	}
}
