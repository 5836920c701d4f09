/*
 * Holds app-wide settings as public static strings that any code can read or reassign; the only
 * work done here is field initialization.
 */
using UnityEngine;

public class ConfigFile {
	 public static string AppName = "Dubai Drift";
	 public static string SERVER_URL = "http://api.driftgame.example";
	public static string IOSVersion = "1.0";
	public static string AndroidVersion = "1.2";
    public static string iTunesId = "YOUR_ITUNES_ID";
    /// <summary>
    /// Static initializers run in textual order, so iTunesId is already set here; the string is
    /// built once, and later changes to iTunesId do not update it.
    /// </summary>
    public static string AppStoreLookup = "https://itunes.apple.com/lookup?id=" + iTunesId;
    /// <summary>
    /// A fixed literal that is not built from iTunesId.
    /// </summary>
    public static string AppStoreUrl = "https://itunes.apple.com/us/app/dubai-drift-dby-drft/idYOUR_ITUNES_ID?ls=1&mt=8";
    public static string iOSBundleID = "YOUR_IOS_BUNDLE_ID";
    public static string GooglePlayId = "YOUR_GOOGLE_PLAY_ID";
    /// <summary>
    /// Starts empty, unlike the lookup address above it.
    /// </summary>
    public static string GooglePlayLookup = string.Empty;
    /// <summary>Built from GooglePlayId when the class initializes, like AppStoreLookup.</summary>
    public static string GooglePlayUrl = "https://play.google.com/store/apps/details?id=" + GooglePlayId;

    /// <summary>The signed-in player's id; empty until a sign-in sets it.</summary>
    public static string UserId = string.Empty;

    public static string AdColonyAppId = "YOUR_ADCOLONY_APP_ID";
    public static string AdColonyZoneId = "YOUR_ADCOLONY_ZONE_ID";

	public static string FlurryIOSKey = "YOUR_FLURRY_IOS_KEY";
	public static string FlurryAndroidKey = "YOUR_FLURRY_ANDROID_KEY";

}
