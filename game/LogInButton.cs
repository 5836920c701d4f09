/*
 * Login button that, on press-down, sends the name and password labels' text to
 * ProfileManager.DoLogIn. It first sets itself as the manager's forwardTo object and clears any
 * earlier error label.
 */
using System;
using UnityEngine;

public class LogInButton : MonoBehaviour
{
	private void Awake()
	{
		if (this.error)
		{
			this.error.enabled = false;
		}
	
}

	private void Start()
	{
	}

	private void OnPress(bool isPressed)
	{
		if (!isPressed)
		{
			return;
		}
		ProfileManager profileManager = UnityEngine.Object.FindObjectOfType(typeof(ProfileManager)) as ProfileManager;
		if (profileManager)
		{
			if (this.error)
			{
				this.error.enabled = false;
				this.error.TextKey = string.Empty;
			}
			profileManager.forwardTo = base.gameObject;
			profileManager.DoLogIn(this.name.TextKey, this.password.TextKey);
		}
	
}

	/// <summary>
	/// On a login error, deactivates the button and shows the error in red for nine seconds.
	/// </summary>
	private void OnError(string e)
	{
		base.gameObject.SendMessage("DeActivate");
		GuiManager guiManager = UnityEngine.Object.FindObjectOfType(typeof(GuiManager)) as GuiManager;
		if (guiManager)
		{
			guiManager.ShowMessage("error in login \n" + e, 9f, Color.red);
		}
	
}

	public UILabelDynamic name;

	public UILabelDynamic password;

	public UILabelDynamic error;
}
