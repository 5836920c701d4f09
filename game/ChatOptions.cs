/*
 * Drives an options button on a chat message, which opens and closes a popup. Setup must be called
 * with the message first, and hides the whole button when the local user sent that message. A
 * click asks ancestor objects to hide every options popup, then shows or hides this one.
 */
using UnityEngine;

public class ChatOptions : MonoBehaviour
{
	public GameObject Popup;

	public bool isShowing;

	private ChatMessage chatMsg;

	public ChatOptions()
	{
	}

	private void Start()
	{
	}

	public void Setup(ChatMessage msg)
	{
		chatMsg = msg;
		if (chatMsg.SenderId.Equals(ConfigFile.UserId))
		{
			base.gameObject.SetActive(false);
		}
	}

	private void OnClick()
	{
		Debug.Log("Show Chat options");
		// Toggled before the broadcast, which hides this popup too, so a second click closes it.
		bool show = !isShowing;
		// With RequireReceiver, Unity logs an error if no ancestor handles HideAllChatOptions.
		base.SendMessageUpwards("HideAllChatOptions", SendMessageOptions.RequireReceiver);
		isShowing = show;
		Popup.SetActive(isShowing);
	}

	private void DoReport()
	{
		Debug.Log("DoReport");
	}

	public void Hide()
	{
		isShowing = false;
		Popup.SetActive(false);
	}

	/// <summary>
	/// The collider and the texture change together, so the button looks enabled only while it can
	/// be clicked.
	/// </summary>
	private void EnableButton(GameObject go)
	{
		go.collider.enabled = true;
		utiles.findChildByName<UITextureDynamic>(go, "texture", false).File = "GoldBlackButtoonL";
	}

	private void DisableButton(GameObject go)
	{
		go.collider.enabled = false;
		utiles.findChildByName<UITextureDynamic>(go, "texture", false).File = "GoldBlackButtoonL _d";
	}
}
