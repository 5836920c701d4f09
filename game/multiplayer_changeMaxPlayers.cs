using UnityEngine;

/// <summary>
/// The lobby control that shows the player limit on its "Label" child.
/// </summary>
public class multiplayer_changeMaxPlayers : MonoBehaviour
{
}
