using UnityEngine;

/// <summary>
/// Directs the garage scene; instance is the live one (null once it is destroyed).
/// </summary>
public class DirectorGarage : MonoBehaviour
{
	public static DirectorGarage instance;

	void Awake()
	{
		instance = this;
	}
}
