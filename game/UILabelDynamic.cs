using UnityEngine;

/// <summary>
/// Shows the translation of TextKey (Translations.Get) on the UILabel of its object.
/// </summary>
[RequireComponent(typeof(UILabel))]
public class UILabelDynamic : MonoBehaviour
{
	string textKey = "";

	public string TextKey
	{
		get { return textKey; }
		set
		{
			textKey = value;
			GetComponent<UILabel>().text = Translations.Get(value);
		}
	}

	public Color color
	{
		get { return GetComponent<UILabel>().color; }
		set { GetComponent<UILabel>().color = value; }
	}
}
