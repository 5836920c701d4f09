using UnityEngine;

/// <summary>
/// An empty behaviour; attaching it does nothing.
/// </summary>
public class telvabex_single : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
