/// <summary>
/// A chat line, loaded from its JSON payload by a thread job (DoThreadJob in subclasses).
/// </summary>
public class ChatMessage : IThreadTask
{
	public int Type;
	public string SenderId;
	public string SenderName;
	public string Message;
	public string ChannelName;
	public string Time;
	public long TimeInSeconds;
	public int linesCount;
	public int previewsLines;

	byte[] data;
	volatile bool loaded;

	/// <summary>The payload: the message as UTF-8 JSON.</summary>
	public byte[] GetData()
	{
		return data;
	}

	public void SetData(byte[] payload)
	{
		data = payload;
	}

	/// <summary>Whether the payload has been read into the fields.</summary>
	public bool IsLoaded
	{
		get { return loaded; }
	}

	public void SetIsLoaded(bool isLoaded)
	{
		loaded = isLoaded;
	}

	/// <summary>Rewords an invitation for the reader; other messages keep their wording.</summary>
	public virtual void RefreshJoinMessage(bool joined, bool i_am_playing)
	{
	}
}
