/*
 * Logs an error and disables itself on start; its load method does nothing.
 */
using UnityEngine;

public class LoadLevelWithDifficulty : MonoBehaviour
{
    public string levelToLoad;
    public string difficulty;
	// Use this for initialization
	void Start () 
    {      
        Debug.LogError("prepare to delete. should i keep this ");
        this.enabled = false;
	}

    public void loadLevelWithDifficulty(string diff)
    {
     }
}
