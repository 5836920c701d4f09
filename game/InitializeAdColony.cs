using UnityEngine;

public class InitializeAdColony : MonoBehaviour
{
    public static InitializeAdColony Instance = null;

    public static string AppId // Get the client-specific AppID here: https://clients.adcolony.com/users/ads/mobile/new
    {
        get
        {    
            return ConfigFile.AdColonyAppId;     
        }
    }


    public static string ZoneId // Get the client-specific ZoneID here: https://clients.adcolony.com/users/ads/mobile/new
    {
        get
        {
            return ConfigFile.AdColonyZoneId;
        }
    }

    void Start()
    {
        // Set in Start rather than Awake, so scripts reading Instance earlier get null. Each later
        // instance overwrites it.
        Instance = this;

        // Null or empty in either ID skips Configure entirely and only logs an error.
        if(!string.IsNullOrEmpty(AppId) && !string.IsNullOrEmpty(ZoneId))
        {
            Debug.Log("Configuring AdColony with AppId : " + AppId + " and zoneId : " + ZoneId);
            // This code is all that's needed to configure AdColony
            AdColony.Configure ("1.0", AppId, new string[]{ZoneId});
        }
        else
        {
			Debug.LogError("Adcolony appid or zone id empty");
        }
        
    }
}
