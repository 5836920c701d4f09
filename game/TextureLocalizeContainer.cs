using UnityEngine;

/// <summary>
/// Per-language look of a UITextureDynamic: SwitchLanguage (from Translations.SwitchLanguageTo)
/// applies the language's entry, if any: transform, pivot, colour and file.
/// </summary>
[RequireComponent(typeof(UITextureDynamic))]
public class TextureLocalizeContainer : MonoBehaviour
{
	public TextureContainer[] textures;

	void SwitchLanguage(LanguageCode code)
	{
		UITextureDynamic texture = GetComponent<UITextureDynamic>();
		foreach (TextureContainer t in textures)
		{
			if (t.languageCode != code) continue;
			transform.localPosition = t.position;
			transform.localRotation = t.rotation;
			transform.localScale = t.scale;
			texture.pivot = t.pivot;
			texture.color = t.color;
			texture.File = t.file;
		}
	}
}
