using UnityEngine;

public class UnlockingRules  : MonoBehaviour
{
    /// <summary>
    /// Public, so Unity serializes it and it can be set in the Inspector.
    /// </summary>
    public int requiredXP;


	// Use this for initialization
	void Start () {
	
	}
}
