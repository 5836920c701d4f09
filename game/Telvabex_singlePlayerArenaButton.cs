/*
 * Holds a private arena field; Start, Activate, DeActivate and Update run no code.
 */
using UnityEngine;

public class Telvabex_singlePlayerArenaButton : MonoBehaviour
{
    private GameObject arena;

    // Use this for initialization
    void Start()
    {
    }

    void Activate()
    {
    }

    void DeActivate()
    {
    }

    void Update()
    {
		
    }

}
