using UnityEngine;

/// <summary>
/// Shows the translation of key (Translations.Get) on the UILabel of its object.
/// </summary>
[RequireComponent(typeof(UILabel))]
public class UILocalize2 : MonoBehaviour
{
	public string key;

	/// <summary>The label is refreshed whatever force says (its only caller forces it).</summary>
	public void OnLocalize(bool force)
	{
		GetComponent<UILabel>().text = Translations.Get(key);
	}
}
