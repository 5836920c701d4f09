using UnityEngine;

/// <summary>
/// A progress bar; progress is the filled part in percent.
/// </summary>
public class progressBarGUI : MonoBehaviour
{
	public int progress;
}
