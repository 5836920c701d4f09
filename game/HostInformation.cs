using UnityEngine;

/// <summary>
/// The host shown by a row of the host list, and the level it runs.
/// </summary>
public class HostInformation : MonoBehaviour
{
	public HostData hostData;
	public string level;
}
