using UnityEngine;

/// <summary>
/// The lobby control that shows the number of laps on its "Label" child.
/// </summary>
public class multiplayer_changeLap : MonoBehaviour
{
}
