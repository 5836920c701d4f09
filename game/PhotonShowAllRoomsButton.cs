using UnityEngine;

/// <summary>
/// Shows the list of rooms to join.
/// </summary>
public class PhotonShowAllRoomsButton : MonoBehaviour
{
	public static PhotonShowAllRoomsButton Instance;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>Moves the lobby back to the room list (JointHostState).</summary>
	void OnPress(bool isPressed)
	{
		if (isPressed && NetworkLobby.Instance)
		{
			NetworkLobby.Instance.NextState("JointHostState");
		}
	}
}
