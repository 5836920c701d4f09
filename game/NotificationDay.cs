using UnityEngine;

/// <summary>One day of a week's scheduled local notifications.</summary>
[System.Serializable]
public class NotificationDay
{
}
