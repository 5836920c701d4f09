/*
 * Checks the static settings helpers without scene setup: player progress scores and lock states,
 * string encryption, translations and language switching. It also covers lookups by name and index
 * in the economy, car, mode, difficulty and game logic type lists. Misses return null or an empty
 * value, and out-of-range indexes leave an "Error:" line in Host.Logs, which the tests count or
 * search for.
 */
using System;
using UnityEngine;
using Xunit;

public class SettingsTests : SceneTest
{
	[Fact]
	public void ProgressKeepsScoresAndUnlocks()
	{
		PlayerProgress.SetScoreForLevel("Desert", 12.5f);
		Assert.Equal(12.5f, PlayerProgress.GetScoreForLevel("Desert"));
		// A level with no saved score reads 0.
		Assert.Equal(0f, PlayerProgress.GetScoreForLevel("Harbour"));
		PlayerProgress.UnlockLevel("Hill");
		Assert.True(PlayerProgress.IsUnlocked("Hill"));
		PlayerProgress.LockLevel("Hill");
		Assert.False(PlayerProgress.IsUnlocked("Hill"));
	}

	[Fact]
	public void UnsavedPathsAreUnlockedOnlyOnACurve()
	{
		// A path key containing "Curve Path_Status" counts as unlocked without being written.
		// Other unsaved paths read as locked, and "false" is saved for them.
		Assert.True(PlayerProgress.IsUnlocked("A_Curve Path_Status"));
		Assert.False(PlayerPrefs.HasKey("A_Curve Path_Status"));
		Assert.False(PlayerProgress.IsUnlocked("A_Hill Path_Status"));
		Assert.Equal("false", PlayerPrefs.GetString("A_Hill Path_Status"));
		// The check is case-sensitive: a saved "True" reads as locked.
		PlayerPrefs.SetString("A_Curve Path_Status", "True");
		Assert.False(PlayerProgress.IsUnlocked("A_Curve Path_Status"));
	}

	[Fact]
	public void EncryptRoundTripsAndRefusesNonBase64()
	{
		string cipher = Encrypt.EncryptString("ключ-1");
		Assert.NotEqual("ключ-1", cipher);
		Assert.Equal("ключ-1", Encrypt.DecryptString(cipher));
		// Text that is not Base64 cannot be decoded and throws FormatException.
		Assert.Throws<FormatException>(() => Encrypt.DecryptString("not base64!"));
	}

	/// <summary>
	/// _t…t_ marks a sentence key and _s…s_ a part kept as written, so "_tLap Race t_ _s3s_" gives
	/// "Lap Race 3". Plain words between markers are translated one by one and joined with spaces.
	/// Unknown keys come back unchanged, and Translate maps a translated word back to English.
	/// </summary>
	[Theory]
	[InlineData(LanguageCode.EN, "Race", "Lap Race 3")]
	[InlineData(LanguageCode.AR, "سباق", "سباق اللفات 3")]
	[InlineData(LanguageCode.RU, "Гонка", "Гонка по кругам 3")]
	public void TranslationsGiveEachLanguageAndMapSentencesBack(LanguageCode code, string race, string marked)
	{
		Assert.Equal(race, Translations.Get("Race", code));
		Assert.Equal(marked, Translations.Get(" _tLap Race t_ _s3s_", code));
		Assert.Equal(marked + " " + Translations.Get("Hard", code) + " " + race, Translations.Get("_tLap Race t_ _s3s_ Hard _tRace t_", code));
		Assert.Equal("No Such Key", Translations.Get("No Such Key", code));
		Assert.Equal(race, Translations.Translate("Race", code));
		Assert.Equal("Race", Translations.Translate(race, LanguageCode.EN));
		Assert.Equal("Hard", Translations.Translate(Translations.Get("Hard", code), LanguageCode.EN));
	}

	[Fact]
	public void SwitchingLanguageSavesItAndRefreshesLabelsAndTextures()
	{
		// currentLanguage is private and static, so it is saved and restored by reflection to keep
		// other tests unaffected.
		var field = typeof(Translations).GetField("currentLanguage", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
		object before = field.GetValue(null);
		try
		{
			var pos = new Vector3(4, 0, 0);
			// The RU entry carries a position, and switching must move the label there.
			LocalizeContainer label = Make<LocalizeContainer>("Label", l => l.labels = new[] { new LabelContainer { languageCode = LanguageCode.RU, position = pos, rotation = Quaternion.identity, scale = Vector3.one } });
			field.SetValue(null, LanguageCode.N); // a first run: no language read or saved yet
			Assert.Equal("Race", Translations.Translate("Race"));
			label.GetComponent<UILabelDynamic>().TextKey = "Ready";
			Assert.Equal("Ready", label.GetComponent<UILabel>().text);
			TextureLocalizeContainer tex = Make<TextureLocalizeContainer>("Tex", t => t.textures = new[] { new TextureContainer { languageCode = LanguageCode.RU, file = "logo_ru", scale = Vector3.one } });
			UITextureDynamic plain = new GameObject("Plain", typeof(UITextureDynamic)).GetComponent<UITextureDynamic>();
			plain.File = "bg";
			// This texture has no localized entries; after the switch it must show its own File.
			plain.shownFile = "";

			Translations.SwitchLanguageTo(LanguageCode.RU);

			// The switch saves the language as its int value.
			Assert.Equal((int)LanguageCode.RU, PlayerPrefs.GetInt("Language"));
			Assert.True(Translations.IsCurrentLanguage(LanguageCode.RU));
			Assert.Equal("Готов", label.GetComponent<UILabel>().text);
			Assert.Equal(pos, label.transform.localPosition);
			Assert.Equal("logo_ru", tex.GetComponent<UITextureDynamic>().shownFile);
			Assert.Equal("bg", plain.shownFile);
			Assert.Equal("Russian", LanguageCode.RU.GetReadableName());
			// A code with no readable name falls back to its number as text.
			Assert.Equal("500", ((LanguageCode)500).GetReadableName());
		}
		finally { field.SetValue(null, before); }
	}

	[Fact]
	public void EconomyGivesTheRowForAKeyAndAZeroRowOtherwise()
	{
		EconomyDataBase.EconomyData hard = EconomyManager.Instance.GetDataForKey("hard");
		Assert.Equal((15, 400, 40), (hard.star, hard.money, hard.xp));
		// An unknown key gives a row keyed "nil" with zero values instead of null.
		EconomyDataBase.EconomyData none = EconomyManager.Instance.GetDataForKey("insane");
		Assert.Equal(("nil", 0, 0, 0), (none.key, none.star, none.money, none.xp));
	}

	[Fact]
	public void CarsAreFoundByIdInAnyCaseAndOutOfRangeIsNull()
	{
		// Two cars, found by ID in any case. Across the three misses that follow, exactly two
		// Error lines are logged.
		Assert.Equal(2, CarListData.Get().cars.Length);
		Assert.Equal("coupe", CarListData.GetDataOf("COUPE").model);
		Assert.Null(CarListData.GetDataOf("truck"));
		Assert.Equal("sedan", CarListData.GetDataAt(0).ID);
		Assert.Null(CarListData.GetDataAt(2));
		Assert.Null(CarListData.GetDataAt(-1));
		Assert.Equal(2, Host.Logs.FindAll(l => l.StartsWith("Error:")).Count);
	}

	[Fact]
	public void ModesAreFoundByNameAndIndex()
	{
		Assert.Equal("Drift", ModeListData.Get().getModeReadableName("drift"));
		// getModeReadableName matches names exactly, so "Drift" gives an empty string, while
		// GetDataOf ignores case.
		Assert.Equal("", ModeListData.Get().getModeReadableName("Drift"));
		Assert.Equal("Race", ModeListData.GetDataOf("RACE").readableName);
		Assert.Null(ModeListData.GetDataOf("rally"));
		Assert.Equal("drift", ModeListData.GetDataAt(1).name);
		Assert.Null(ModeListData.GetDataAt(2));
		Assert.Contains("Error: ModeData index is out of range", Host.Logs);
	}

	[Fact]
	public void DifficultiesAreFoundByNameAndIndex()
	{
		Assert.Equal("Medium", DifficultyListData.Get().getModeReadableName("medium"));
		Assert.Equal("Hard", DifficultyListData.GetDataOf("HARD").readableName);
		Assert.Equal("easy", DifficultyListData.GetDataAt(0).name);
		// A negative index logs its own message, separate from the one for an index past the end.
		Assert.Null(DifficultyListData.GetDataAt(-1));
		Assert.Contains("Error: DifficultyData index less than 0", Host.Logs);
	}

	[Fact]
	public void GameLogicTypesAreFoundByNameAndIndex()
	{
		Assert.Equal("Practice", GameLogicTypeListData.Get().getModeReadableName("practice"));
		// Game logic types are looked up by name in any case, as "Lap" finds "lap".
		Assert.Equal("lap", GameLogicTypeListData.GetDataOf("Lap").name);
		Assert.Equal("Practice", GameLogicTypeListData.GetDataAt(1).readableName);
		Assert.Null(GameLogicTypeListData.GetDataAt(2));
		Assert.Contains("Error: GameLogicTypeData index is out of range", Host.Logs);
	}
}
