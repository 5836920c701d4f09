using UnityEngine;

/// <summary>
/// The player shown by a row of the room's player list.
/// </summary>
public class MultiplayerPlayerInformation : MonoBehaviour
{
	public bool isServer;
	public PhotonPlayer player;
	public bool readyToStart;
	public string state;
}
