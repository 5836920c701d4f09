using UnityEngine;

/// <summary>
/// The drift club that the player has joined, if any.
/// </summary>
public class DriftClubManager : MonoBehaviour
{
	public static DriftClubManager instance;

	/// <summary>Null while the player is in no club.</summary>
	public DriftClub joinedClub;

	void Awake()
	{
		instance = this;
	}
}
