/*
 * A component whose constructor and Start method run no code.
 */
using UnityEngine;

public class DetectLanguageOnStart : MonoBehaviour
{
    public DetectLanguageOnStart()
    {
        
    }
    public void Start()
    {
        
    }
}
