using UnityEngine;

/// <summary>
/// The Photon player shown by a row of the room's player list.
/// </summary>
public class PhotonPlayerInformation : MonoBehaviour
{
	public PhotonPlayer player;
}
