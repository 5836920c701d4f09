using UnityEngine;

/// <summary>
/// The networked body of a car: IsMine tells whether this machine drives it (its NetworkView's
/// owner; offline, every car is).
/// </summary>
[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(NetworkView))]
public class NetworkRigidbody : MonoBehaviour
{
	public bool IsMine { get { return networkView.isMine; } }
}
