using System.Collections.Generic;

public class IMLogin
{
    public string userID;
    public string name;
    public string token;
    public string bundle;       // complete bundle id of APP
    public string[] devices;    // push-token of all devices
    public int version;         // version of APP
};

public class IMResponeFriends
{
    /// <summary>
    /// Starts as an empty list, unlike the messages and users lists below, which stay null until
    /// assigned.
    /// </summary>
    public List <IMResponeFriend> friends = new List<IMResponeFriend>();
};

public class IMFriendOnline
{
    public string friendID;
    public bool isOnline;
};

public class IMFriendMute
{
    public string friendID;
    public bool isMute;
};

public class IMFriendStatus
{
    public string friendID;
    public int status;          // FriendStatus
};

public class IMFriendRoomStatus
{
    public string friendID;
    public string roomID;
};

public class IMRequestFriendStatus
{
    public string friendID;
    public int status;          // FriendStatus
};

public class IMRequestSetRead
{
    public string friendID;
    public string readTime;
};

public class IMFriendMessagesDelete
{
    public string friendID;
    public string deleteTime;
};

public class IMRequestMessages
{
    public string from;
    /// <summary>
    /// Example: "a,b,c" requests messages for three ids.
    /// </summary>
    public string to;           // many ids, seperated by ','
};

public class IMResponeMessages
{
    /// <summary>
    /// Null unless filled in.
    /// </summary>
    public List<IMMessage> messages;
    public string lastTime;
};

public class IMRequestPushNotificationSetting
{
    public int state;              // FriendNotificationState
};

public class IMWelcome
{                           // Version nummer vom Server
    public string time;         // current server time
    public string server;       // servername
    public string version;      // server version
};

public class IMUserInfo
{				
    public int notification_setting;	        // use FriendNotificationState
    public int online_state;					// use FriendNotificationState
};


// push-token of a single device
public class IMDevicePushToken
{
    public string deviceID;           // unique id of the device      (max 200 bytes)
    public string deviceToken;        // push-token of the device     (max 200 bytes)
};

public class IMUserSearch
{
    public string id;           // user id
    public string name;         // player name
    public string country;		// country
    public string imageUrl;	    // player picture
    /// <summary>
    /// Unity texture held alongside the data. The two flags below track its download state.
    /// </summary>
    public UnityEngine.Texture2D image; 	      // players image  
    public bool imageDownloading;
    public bool imageDownloaded;
};

public class IMRequestUserSearch
{
    public string text;         // search text
};

public class IMReplyUserSearch
{
    /// <summary>
    /// Null unless filled in.
    /// </summary>
    public List<IMUserSearch> users;     // list of found users
};

public class IMNewGiftReceivedNotification
{
    public GiftRequest request;
}
