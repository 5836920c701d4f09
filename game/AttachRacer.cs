/*
 * Holds a racer prefab reference set in the inspector; Start does no work.
 */
using UnityEngine;

public class AttachRacer : MonoBehaviour
{
    public GameObject racerPrefab;

    private void Start()
    {
    }
}
