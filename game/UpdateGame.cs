/*
 * Keeps its object across scene loads and opens ConfigFile.GooglePlayUrl when OnClick is sent.
 */
using UnityEngine;

public class UpdateGame : MonoBehaviour
{
	private void Start()
	{
		DontDestroyOnLoad(this.gameObject);
	}
	
	private void OnClick()
	{
		Application.OpenURL(ConfigFile.GooglePlayUrl);
	}
}
