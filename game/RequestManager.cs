using UnityEngine;

/// <summary>
/// Sends the game's web requests.
/// </summary>
public static class RequestManager
{
	public static WWW Get(string url)
	{
		return new WWW(url);
	}

	/// <summary>Posts the form to the url.</summary>
	public static WWW Get(string url, WWWForm form)
	{
		return new WWW(url, form);
	}
}
