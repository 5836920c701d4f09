using UnityEngine;

/// <summary>
/// Marks an object that takes mouse input (TigerHead adds it to the tiger's head).
/// </summary>
public class CaptureInput : MonoBehaviour
{
}
