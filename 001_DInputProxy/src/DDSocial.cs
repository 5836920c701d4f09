using UnityEngine;
using P31RestKit;

public class DDSocial
{
	public static bool authenticated
	{
		get { return authenticated;	}
	}
}
