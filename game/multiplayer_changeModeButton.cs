using UnityEngine;

/// <summary>
/// The lobby control that shows the game mode on its "Label" child.
/// </summary>
public class multiplayer_changeModeButton : MonoBehaviour
{
}
