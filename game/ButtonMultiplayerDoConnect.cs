/*
 * A component that logs an error on Start and disables itself; its press and FixedUpdate handlers
 * have empty bodies.
 */
using UnityEngine;

public class ButtonMultiplayerDoConnect : MonoBehaviour
{
    private NetworkLobby lobby;
    public string players_scene = "multiplayer_players";
    private UITexture texture;

#region MONO_BEHAVIOUR
    private void Start()
	{
		Debug.LogError("prepare to delete. should i keep this ");
		// Turning the component off stops Unity from calling FixedUpdate.
		enabled = false;
    }

    private void FixedUpdate()
    {
    }
    #endregion

    private void OnPress(bool isPressed)
    {
    }
}
