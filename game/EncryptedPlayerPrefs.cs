using UnityEngine;

/// <summary>
/// PlayerPrefs whose values are stored encoded with Encrypt; the keys stay readable. Ints are
/// stored as encoded text too.
/// </summary>
public static class EncryptedPlayerPrefs
{
	/// <summary>A missing key gives defaultValue; a stored value that is not Encrypt's output throws.</summary>
	public static string GetString(string key, string defaultValue = "")
	{
		return PlayerPrefs.HasKey(key) ? Encrypt.DecryptString(PlayerPrefs.GetString(key)) : defaultValue;
	}

	public static void SetString(string key, string value)
	{
		PlayerPrefs.SetString(key, Encrypt.EncryptString(value));
	}

	public static void SetInt(string key, int value)
	{
		SetString(key, value.ToString());
	}

	public static void Save()
	{
		PlayerPrefs.Save();
	}
}
