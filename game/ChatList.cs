using UnityEngine;

/// <summary>
/// The chat list that holds the message rows: a row's ChatOptions asks it to close every other
/// options popup before opening its own.
/// </summary>
public class ChatList : MonoBehaviour
{
	void HideAllChatOptions()
	{
		foreach (ChatOptions options in GetComponentsInChildren<ChatOptions>())
			options.Hide();
	}
}
