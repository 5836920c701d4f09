using UnityEngine;

/// <summary>
/// The loading screen shown while a multiplayer level is made ready.
/// </summary>
public class ProgressLoadingMultiLevel : MonoBehaviour
{
	static ProgressLoadingMultiLevel instance;

	void Awake()
	{
		instance = this;
	}

	/// <summary>Removes the loading screen, if one is shown.</summary>
	public static void DoDestroy()
	{
		if (instance) Destroy(instance.gameObject);
	}
}
