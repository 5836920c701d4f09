/*
 * Saves the chosen path under "PathToLoad" and loads the track scene to read it; loadLevel loads
 * any named scene.
 */
using UnityEngine;

public class LoadTrack : MonoBehaviour 
{
    public string TrackName = "Telvabex";
    
    public void loadTrackWithPath(string pathName)
    {
        Debug.Log("pathname: " + pathName);
        PlayerPrefsWrapper.SetString("PathToLoad", pathName);
        Application.LoadLevel(TrackName);
    }

    public void loadLevel(string levelName)
    {
        Application.LoadLevel(levelName);
    }
}
