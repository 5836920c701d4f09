using UnityEngine;

/// <summary>
/// The device's quality score that SetQuality compares with its threshold; 0 (the lowest) until
/// something sets it.
/// </summary>
public static class QualityManager
{
	public static int DeviceQuality;
}
