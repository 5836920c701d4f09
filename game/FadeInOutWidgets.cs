/*
 * Fades the UIWidgets under a GUI object in or out in real time and then removes itself.
 * showHideGO is the entry point: it finds or creates a hidden holder object, reverses an existing
 * fader for the same GUI object, or adds a new one. Each frame updateWidgets steps alpha toward 1
 * or 0. A fade-out deactivates the GUI object at zero, and OnDestroy sets every widget back to
 * full alpha.
 */
using UnityEngine;

public class FadeInOutWidgets : MonoBehaviour 
{
	public UIWidget[] fadeInOutWidgets = new UIWidget[0];
	public float inOutAlphaTime = 0.5f;
	public float alpha = 0;
	public bool inOutAlpha = false;
	public GameObject guiObject;
	private float lastRealTime;
	// Use this for initialization
	void Awake () 
	{
		lastRealTime = Time.realtimeSinceStartup;
	}
	
	public static void showHideGO(GameObject guiObject,GameObject srcObject,bool val,float time)
	{
		if(srcObject == null)
		{
			srcObject = GameObject.Find("ObjectsFadderInOut");
			if(srcObject == null)
			{
				srcObject = new GameObject("ObjectsFadderInOut");
				srcObject.hideFlags = HideFlags.HideAndDontSave;
			}
		}
		FadeInOutWidgets[] faders = srcObject.GetComponents<FadeInOutWidgets>();
		foreach (FadeInOutWidgets existing in faders) {
			if (existing.guiObject == guiObject) 
			{
				// A reused fader keeps its current alpha, so a fade reversed midway continues from
				// where it was.
				existing.inOutAlpha = val;		
				return;
			}
		}
		FadeInOutWidgets fader = srcObject.AddComponent<FadeInOutWidgets> ();

		fader.inOutAlphaTime = time;
		fader.guiObject = guiObject;
		fader.showHideWidgets (val);
		if (val) {
			guiObject.SetActive(val);
		}
	
	}

	void showHideWidgets(bool inOut)
	{
		if(guiObject == null) return ;
		inOutAlpha = inOut;

		// Starts at the opposite end; a fade-in begins at alpha 0.
		alpha = inOutAlpha ? 0:1;

		fadeInOutWidgets = utiles.GetComponentsBy<UIWidget>(guiObject.transform);
		updateWidgets ();


	}
	void updateWidgets()
	{

		// Real time keeps fades running when Time.timeScale is zero; with 0.1 s elapsed and
		// inOutAlphaTime 0.5, alpha moves by 0.2.
		float rdt = Time.realtimeSinceStartup - lastRealTime;
		lastRealTime = Time.realtimeSinceStartup;

		if (inOutAlpha) 
		{
			if(alpha >= 1.0f)  
			{
				// The fader only destroys itself on the frame after alpha reaches 1.
				Destroy(this);
				return ;
			}
			alpha = Mathf.Clamp (alpha + (rdt / inOutAlphaTime), 0, 1);
			for (int i=0; i<fadeInOutWidgets.Length; i++)
				fadeInOutWidgets [i].alpha = alpha;
		}
		else 
		{
			if(alpha <= 0) 
			{
				Destroy(this);
				return ;
			}
			alpha = Mathf.Clamp(alpha - (rdt / inOutAlphaTime), 0.0f, 1.0f);
			for (int i=0; i<fadeInOutWidgets.Length; i++) 
				fadeInOutWidgets [i].alpha = alpha;
			if(alpha == 0) 
			{
				if(guiObject != null)
				{
					guiObject.SetActive(false);
				}
				else Debug.LogError( " guiObject is null " );
			}
			
		}
	}
	void OnDestroy()
	{
		if (fadeInOutWidgets != null) {
			for (int i=0; i<fadeInOutWidgets.Length; i++)
					fadeInOutWidgets [i].alpha = 1.0f;
		}
	}
	void Update () 
	{
		updateWidgets ();
	}
}
