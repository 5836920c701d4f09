using UnityEngine;

/// <summary>
/// A texture widget that shows a texture by file name. Nothing is drawn here: shownFile holds the
/// file on show.
/// </summary>
public class UITextureDynamic : UITexture
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	public Pivot pivot = Pivot.Center;
	public string shownFile = "";
	string file = "";

	/// <summary>Setting it shows the file at once.</summary>
	public string File
	{
		get { return file; }
		set
		{
			file = value;
			Set();
		}
	}

	/// <summary>Shows File again, e.g. after a TextureLocalizeContainer switched it to another language.</summary>
	public void Set()
	{
		shownFile = file;
	}
}
