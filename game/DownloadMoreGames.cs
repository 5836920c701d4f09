/*
 * Fetches a JSON list of games from a server address kept in preferences and caches the raw
 * response in encrypted preferences. It then downloads each game's icon and saves it as a PNG
 * under the persistent data path. Start keeps this object across scene loads, and GetGames runs
 * the whole flow. GetGames waits on GetImage for each game, which returns the texture through the
 * shared currentIcon field. The object destroys itself when the work ends, when a request fails,
 * or when the response matches the cached copy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;

public class DownloadMoreGames : MonoBehaviour {

	public class MoreGames {
		public class Game {
			public int id;
			public string eng_title;
			public string eng_description;
			public string ar_title;
			public string ar_description;
			public string link;
			public string is_released;
			public Texture2D icon;
		}
		
		public List<Game> data = new List<Game> ();
	}

	MoreGames reader;
	Texture2D currentIcon;

	void Start () {
		// When another instance is found, this one starts no download and is not kept across
		// loads.
		DownloadMoreGames[] mgd = FindObjectsOfType(typeof(DownloadMoreGames)) as DownloadMoreGames[];
		if(mgd != null && mgd.Length > 1) return;
		
		Application.runInBackground = true;
		StartCoroutine(GetGames());
		DontDestroyOnLoad(gameObject);
	}

	public IEnumerator GetGames () {
		
		string ServerUrl = PlayerPrefsWrapper.GetString("MoreGamesUrl");
		//-----Request
		WWW www = RequestManager.Get (ServerUrl + "/more_games/getmoregames");
		
		if (!Manager.Instance.Release) Debug.Log("URL : "+www.url);		
		//------Wait for the Request
		yield return www;
		
		if (!string.IsNullOrEmpty(www.error)) {
			Debug.LogError("error in get games \n" + www.error);
			Destroy (gameObject);
			yield break;
		}
		
		// Data hasn't changed...
		if (EncryptedPlayerPrefs.GetString("more_games_data", string.Empty) == www.text)
		{
			Destroy (gameObject);
			yield break;
		}
		
		// Process the data
		if (string.IsNullOrEmpty(www.error))
		{
			if (!Manager.Instance.Release) Debug.Log(www.text);
			
			// Cache the data
			EncryptedPlayerPrefs.SetString("more_games_data", www.text);
			
			// Get the games to update	
			reader = JsonMapper.ToObject<MoreGames> (www.text);
			
			
			// Cache the icons locally
			string currentGameKey = PlayerPrefsWrapper.GetString("ApplicationKey");
			for (int i = 0; i < reader.data.Count; i ++)
			{
				// Waiting on the nested coroutine means currentIcon holds this game's texture, or
				// null if its request failed, when the next line reads it.
				yield return StartCoroutine(GetImage(reader.data[i].id.ToString()));
				Texture2D icon = currentIcon;

				// Cache the icon
				reader.data[i].icon = icon;

				string pathToImage = Application.persistentDataPath + "/" + reader.data[i].eng_title + ".png";
				// The icon is written only when it exists and the title gives a plain file name
				// inside the persistent folder; a title like "../x" yields "x.png", which differs,
				// so nothing is saved.
				if ( icon && System.IO.Path.GetFileName(pathToImage) == reader.data[i].eng_title + ".png" && IsInsideFolder(Application.persistentDataPath, pathToImage) )
				{
					byte[] byteArray = icon.EncodeToPNG();
					
					if (System.IO.File.Exists (pathToImage)) {
						System.IO.File.Delete (pathToImage);
					}
					
					System.IO.File.WriteAllBytes (pathToImage, byteArray);
					// The size is stored under the title plus "_w" and "_h".
					EncryptedPlayerPrefs.SetInt(reader.data[i].eng_title + "_w", icon.width);
					EncryptedPlayerPrefs.SetInt(reader.data[i].eng_title + "_h", icon.height);
				}
				
				// This runs for every game, even when no icon was written.
				EncryptedPlayerPrefs.Save();
			}
		}
		else
		{
			if (!Manager.Instance.Release) Debug.Log("Error: "+www.error);
		}
		
		Destroy (gameObject);
	}
	
	/// <summary>
	/// Both paths are made absolute, and the base gets a trailing separator, so a sibling such as
	/// "/data2" is not accepted as inside "/data". The check is ordinal and case-sensitive.
	/// </summary>
	private static bool IsInsideFolder (string baseFolder, string path) {
		string fullBase = System.IO.Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
		string fullPath = System.IO.Path.GetFullPath(path);
		if (!fullBase.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
			fullBase += System.IO.Path.DirectorySeparatorChar;
		return fullPath.StartsWith(fullBase, System.StringComparison.Ordinal);
	}
	
	public IEnumerator GetImage (string game_id) {
		// This reset leaves null after a failed request, rather than the previous game's icon.
		currentIcon = null;
		WWWForm form = new WWWForm ();
		form.AddField("game_id", game_id);
		
		string ServerUrl = PlayerPrefsWrapper.GetString("MoreGamesUrl");
		//-----Request
		WWW www = RequestManager.Get (ServerUrl + "/more_games/getimage", form);
		
		if (!Manager.Instance.Release) Debug.Log("URL : "+www.url);		
		//------Wait for the Request
		yield return www;
		// Exceptions here are only logged, and currentIcon then stays null.
		try {
			 if (string.IsNullOrEmpty(www.error))
			{
				if (!Manager.Instance.Release) Debug.Log(www.text);
				currentIcon = www.texture;
			}
			else
			{
				if (!Manager.Instance.Release) Debug.Log("Error: "+www.error);
			}
		} catch (System.Exception e) {
			if (!Manager.Instance.Release) Debug.Log(e.Message);
			if (!Manager.Instance.Release) Debug.Log(e.StackTrace);
		}
	}
}
