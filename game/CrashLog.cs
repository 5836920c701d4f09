/*
 * Keeps itself across scene loads and starts crash reporting on Awake.
 */
using UnityEngine;
using UnityEngine.CrashLog;

public class CrashLog : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		DontDestroyOnLoad(gameObject);
		CrashReporting.Init ("YOUR_CRASHLOG_APP_ID", string.Empty, string.Empty);
	}
	

}
