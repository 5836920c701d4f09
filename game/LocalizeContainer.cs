using UnityEngine;

/// <summary>
/// Per-language placement of a UILabelDynamic: SwitchLanguage (from Translations.SwitchLanguageTo)
/// takes the transform of the language's entry, if any, and shows the text in the new language.
/// </summary>
[RequireComponent(typeof(UILabelDynamic))]
public class LocalizeContainer : MonoBehaviour
{
	public LabelContainer[] labels;

	void SwitchLanguage(LanguageCode code)
	{
		foreach (LabelContainer l in labels)
		{
			if (l.languageCode != code) continue;
			transform.localPosition = l.position;
			transform.localRotation = l.rotation;
			transform.localScale = l.scale;
		}
		UILabelDynamic label = GetComponent<UILabelDynamic>();
		label.TextKey = label.TextKey;
	}
}
