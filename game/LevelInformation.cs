/*
 * Describes one selectable track entry. When enabled, it reads a locked flag for this entry from
 * player prefs and shows or hides a lock label. When clicked, it saves the chosen track's name and
 * player limit to prefs, first fetching the track data from the shared track list if it is not
 * loaded yet.
 */
using UnityEngine;

public class LevelInformation : MonoBehaviour {
	public string name;
	public int maxPlayers;
	public float time = 60;
	public bool unlockAtStart;
	public GameObject isLockedLabelObject;
	[HideInInspector]
	public bool isLocked = true;
	public bool clearPrefsOnStart;
	public bool checkForUnlockFromPref = true; 
	
	
	public string key = "gameTrack";


	public int trackIndex;
	[HideInInspector]
	public TrackData data;

	
	
	/// <summary>
	/// Picks this entry's TrackData out of the shared TrackListData by trackIndex.
	/// </summary>
	public void loadLevelInfoData() {
		TrackListData trackInfo = TrackListData.Instance;
		
		if(trackIndex >= trackInfo.tracks.Length)
			Debug.LogWarning("cars index is worng ");
		
		data = trackInfo.tracks[trackIndex];
	}
	
	
	void Awake() {
		Debug.LogError("prepare to delete. should i keep this ");
		enabled = false; 
	}
	
	
	void Start () {
		Debug.LogError("prepare to delete. should i keep this ");
		enabled = false; 
	}
	
	void OnEnable() {
		if(checkForUnlockFromPref)
			doUnlocking();
	}

	void doUnlocking() {
		// This local key hides the field key: lock status is stored under "<name>_locked_status",
		// while the field key stores the selected track.
		string key = name + "_locked_status";
		
		if(unlockAtStart){
			isLocked = false;
			PlayerPrefsWrapper.SetString(key ,"false");
		} else {
			// A missing pref defaults to "true", so an entry stays locked until "false" is stored;
			// unlockAtStart writes "false" so later reads find it unlocked.
			string lockedStatus = PlayerPrefsWrapper.GetString(key ,"true");
			if(lockedStatus == "true")
				isLocked = true;
			else
				isLocked = false;
		}
		
		
		//get Lable Locked
		Transform tLabel = gameObject.transform.FindChild("LockLabel");      
		
		// A child named LockLabel replaces any label assigned in the Inspector.
		if(tLabel)
			isLockedLabelObject = tLabel.gameObject;

		
		if(isLockedLabelObject)
			isLockedLabelObject.SetActiveRecursively(isLocked);
		
	}

	
	void OnClick(){	
		// Track data is loaded on the first click, while its name is still empty.
		if(data.name == string.Empty)
			loadLevelInfoData();
		
		PlayerPrefsWrapper.SetString(key , data.name);
		PlayerPrefsWrapper.SetInt("multiplayerMaxPlayers",  data.maxPlayers);
	}
	
	void OnSelectItem () {
		
	}
	
	void OnUnSelectItem () {
		
	}
	
}
