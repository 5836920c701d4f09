// Stand-in for the store's in-app billing: not the store; it answers every purchase unpaid.
using System;
using System.Collections.Generic;

public static class Billing
{
	static readonly Dictionary<string, Action> pending = new Dictionary<string, Action>();

	/// <summary>Starts a purchase. The store answers unpaid: onVerified does not run.</summary>
	public static void Purchase(string product, Action onVerified)
	{
		pending[product] = onVerified;
	}

	/// <summary>For tests only: the store verifies a started purchase, whose callback then runs. False when none was started.</summary>
	public static bool Verify(string product)
	{
		Action onVerified;
		if (!pending.Remove(product, out onVerified)) return false;
		onVerified();
		return true;
	}
}
