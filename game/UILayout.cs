using UnityEngine;

/// <summary>
/// Marks a UI object whose layout BetterListLayout changes.
/// </summary>
public class UILayout : MonoBehaviour
{
}
