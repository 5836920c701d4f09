/*
 * Serializable data for an asset: each week string holds a list of days, and each message pairs a
 * system language with its text.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class NotificationMessage
{
	public SystemLanguage language;
	public string text;
}

[System.Serializable]
public class NotificationMessages
{
	public List<NotificationMessage> LocalizedMsg;
}

[System.Serializable]
public class LocalNotificationData
{
	public string Week;
	public List<NotificationDay> Days;
}

public class LocalNotifications : ScriptableObject
{
	public List<LocalNotificationData>	AllLocalNotifications;

}
