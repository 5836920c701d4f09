using System;
using UnityEngine;

/// <summary>
/// Buys the soccer arena through the store's billing; it unlocks only once the store verifies the
/// purchase.
/// </summary>
public class ToggleUnlockButton : MonoBehaviour
{
	public static ToggleUnlockButton Instance;

	/// <summary>Raised when the store has verified a purchase.</summary>
	public static event Action OnInAppVerificationComplete;

	/// <summary>Whether the soccer arena is bought.</summary>
	public static bool SoccerArena { get; private set; }

	void Awake()
	{
		Instance = this;
	}

	/// <summary>Starts the purchase of the product; nothing changes until the store verifies it.</summary>
	public void OnArenaBuy(string product)
	{
		Billing.Purchase(product, OnArenaVerified);
	}

	static void OnArenaVerified()
	{
		SoccerArena = true;
		if (OnInAppVerificationComplete != null) OnInAppVerificationComplete();
	}
}
