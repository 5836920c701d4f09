/*
 * Exposes a static authentication flag through a read-only property.
 */
using UnityEngine;
using P31RestKit;

public class DDSocial
{
	static bool isAuthenticated;

	public static bool authenticated
	{
		get { return isAuthenticated;	}
	}
}
