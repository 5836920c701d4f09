/// <summary>
/// Holds a chat message that adds a receiver id, a receiver name and a room name to the base
/// message fields. DoThreadJob fills it by decoding its raw data bytes as UTF-8 JSON, copying each
/// field onto this instance and then marking it loaded. RefreshJoinMessage rewrites the text of
/// Type 1 messages, choosing the wording from whether the local user sent it, is playing, or has
/// joined.
/// </summary>
public class ChatMessageV2 : ChatMessage
{
	public string ReceiverId;
	public string ReceiverName;
	public string RoomName;

	public ChatMessageV2()
	{
	}

	public string getString()
	{
		return "ChatMessageV2";
	}

	public void Show()
	{
	}

	public override void DoThreadJob()
	{
		// With no data the method returns before SetIsLoaded, so the message stays unloaded.
		if (GetData() == null)
		{
			return;
		}
		string json = System.Text.Encoding.UTF8.GetString(GetData());
		// The mapper builds a separate instance, so its fields are copied one by one onto this
		// one.
		ChatMessageV2 chatMessageV2 = LitJson.JsonMapper.ToObject<ChatMessageV2>(json);
		this.Type = chatMessageV2.Type;
		this.SenderId = chatMessageV2.SenderId;
		this.SenderName = chatMessageV2.SenderName;
		this.Message = chatMessageV2.Message;
		this.ChannelName = chatMessageV2.ChannelName;
		this.Time = chatMessageV2.Time;
		this.TimeInSeconds = chatMessageV2.TimeInSeconds;
		this.linesCount = chatMessageV2.linesCount;
		this.previewsLines = chatMessageV2.previewsLines;
		this.ReceiverId = chatMessageV2.ReceiverId;
		this.ReceiverName = chatMessageV2.ReceiverName;
		this.RoomName = chatMessageV2.RoomName;
		// This is set last, only after every field has been copied.
		base.SetIsLoaded(true);
	}

	public override void RefreshJoinMessage(bool joined, bool i_am_playing)
	{
		// Messages of any other Type keep their Message text unchanged.
		if (Type == 1)
		{
			// The sender check comes first, so the local user's own message always gets the "You
			// invited" text, whatever joined and i_am_playing are.
			if (SenderId == ConfigFile.UserId)
			{
				Message = "[ffffff]You invited " + ReceiverName + " to play with you.";
			}
			else if (i_am_playing)
			{
				Message = "[ffffff]" + SenderName + " invited you ,go to garage chat";
			}
			else if (joined)
			{
				Message = "[ffffff]" + SenderName + " invited you to play";
			}
			else
			{
				Message = "[ffffff]" + SenderName + " invited you..please wait";
			}
		}
	}
}
