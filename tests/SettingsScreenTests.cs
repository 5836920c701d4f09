/*
 * Drives the settings and track screens through their Unity messages. It covers objects toggled by
 * saved prefs, difficulty and game type pickers that save values and fill labels, and a cycling
 * list that saves and forwards its choice. It also covers track and path unlocking, quality
 * switching, and the CD key screen when a key was saved earlier. Components are built with Make so
 * their fields are set before they start, and Host.Step is called where a component's work happens
 * after its first frame.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Takes what a list forwards.</summary>
public class SettingsListReceiver : MonoBehaviour
{
	/// <summary>
	/// Each forwarded call appends its array, so both the order and the number of picks can be
	/// compared.
	/// </summary>
	public List<string[]> got = new List<string[]>();
	void Pick(string[] values) { got.Add(values); }
}

public class SettingsScreenTests : SceneTest
{
	/// <summary>
	/// Labels are built directly rather than with Make; Text reads the UILabel on the same object.
	/// </summary>
	static UILabelDynamic Label(string name) { return new GameObject(name, typeof(UILabelDynamic)).GetComponent<UILabelDynamic>(); }
	static string Text(UILabelDynamic l) { return l.GetComponent<UILabel>().text; }

	[Fact]
	public void ObjectsShowOnlyWhileTheirSettingMatches()
	{
		GameObject hd = new GameObject("Hd"), sd = new GameObject("Sd");
		PlayerPrefsWrapper.SetString("gfx", "hd");
		// Each activator shows its obj only while the pref under key equals val.
		var act = Make<ActivateFromPlayerPref>("Act", a => a.activators = new[] {
			new ActivateFromPlayerPref.Activator { key = "gfx", val = "hd", obj = hd },
			new ActivateFromPlayerPref.Activator { key = "gfx", val = "sd", obj = sd } });
		// After a step with gfx saved as hd, only Hd is shown.
		Host.Step();
		Assert.True(hd.activeSelf && !sd.activeSelf);
		PlayerPrefsWrapper.SetString("gfx", "sd");
		// Disabling the component hides every listed object. Re-enabling reads the pref again, now
		// sd, so only Sd shows.
		act.enabled = false;
		Assert.False(hd.activeSelf || sd.activeSelf);
		act.enabled = true;
		Assert.True(!hd.activeSelf && sd.activeSelf);
	}

	/// <summary>
	/// In a lap game the opponent and money labels are rewritten, to 3 and 100. In Practice they
	/// keep "old", while the saved prefs are the same in both cases.
	/// </summary>
	[Theory]
	[InlineData("lap", "3")]
	[InlineData("Practice", "old")]
	public void DifficultySavesItsValuesAndLeavesRewardsInPractice(string gameType, string shown)
	{
		PlayerPrefsWrapper.SetString("selected_gameType", gameType);
		UILabelDynamic laps = Label("Laps"), opp = Label("Opp"), money = Label("Money");
		opp.TextKey = money.TextKey = "old";
		var d = Make<difficultyInfo>("Hard", i => { i.diffValue = "hard"; i.lapValue = 2; i.oppValue = 3; i.lapsLabel = laps; i.oppLabel = opp; i.moneyLabel = money; });
		Host.Step();
		d.SendMessage("Activate");
		Assert.Equal("hard", PlayerPrefs.GetString("difficulty"));
		// Laps 2 and opponents 3 come from the component's fields. Time, quickXP, quickMoney and
		// quickStar must read 30, 10, 100 and 15 for the hard difficulty.
		Assert.Equal((2, 3, 30, 10, 100, 15), (PlayerPrefs.GetInt("LapNumber"), PlayerPrefs.GetInt("gameAIPlayers"), PlayerPrefs.GetInt("time"),
			PlayerPrefs.GetInt("quickXP"), PlayerPrefs.GetInt("quickMoney"), PlayerPrefs.GetInt("quickStar")));
		Assert.Equal("2", Text(laps));
		Assert.Equal(shown, Text(opp));
		Assert.Equal(shown == "old" ? "old" : "100", Text(money));
	}

	[Fact]
	public void GameTypeIsSavedAndPracticeShowsZero()
	{
		UILabelDynamic type = Label("Type"), star = Label("Star");
		// Setting name renames the object, and that name is what Activate saves as gameLogicType.
		var g = Make<gameTypeInfo>("Practice", i => { i.name = "practice"; i.gameTypeLabel = type; i.starLabel = star; });
		Host.Step();
		g.SendMessage("Activate");
		Assert.Equal("practice", PlayerPrefs.GetString("gameLogicType"));
		Assert.Equal("0", Text(star));
		// Practice shows zero stars and leaves quickStar unwritten.
		Assert.False(PlayerPrefs.HasKey("quickStar"));
	}

	[Fact]
	public void ListCyclesSavesAndForwardsTheChoice()
	{
		SettingsListReceiver to = new GameObject("To", typeof(SettingsListReceiver)).GetComponent<SettingsListReceiver>();
		UILabel label = new GameObject("Label", typeof(UILabel)).GetComponent<UILabel>();
		PlayerPrefsWrapper.SetString("cars", "unknown");
		// The saved value is not in the list, so on start the list falls back to its first entry,
		// saves it and forwards it.
		var list = Make<telvabex_selectFromList>("List", l => { l.list = new[] { "sedan", "coupe", "all" }; l.label = label; l.prefKey = "cars"; l.forwardTo = to.gameObject; l.function = "Pick"; });
		Assert.Equal("sedan", PlayerPrefs.GetString("cars"));
		// Two clicks step sedan, coupe, all; "all" is both shown and saved as is.
		list.SendMessage("OnClick");
		list.SendMessage("OnClick");
		Assert.Equal("all", label.text);
		Assert.Equal("all", PlayerPrefs.GetString("cars"));
		list.SendMessage("OnClick");
		// A single entry is forwarded alone, but "all" forwards every other entry. With the start
		// and three clicks, four calls arrive: sedan, coupe, sedan+coupe, sedan.
		Assert.Equal(new[] { new[] { "sedan" }, new[] { "coupe" }, new[] { "sedan", "coupe" }, new[] { "sedan" } }, to.got);
		PlayerPrefsWrapper.SetString("cars", "coupe");
		// Re-enabling reads the pref again, so a value saved elsewhere replaces the shown text.
		list.enabled = false;
		list.enabled = true;
		Assert.Equal("coupe", label.text);
	}

	/// <summary>
	/// unlockAtStart wins over the saved status and saves "false". Otherwise the saved string
	/// decides, and "true" shows the LockLabel.
	/// </summary>
	[Theory]
	[InlineData(false, "true", true)]
	[InlineData(false, "false", false)]
	[InlineData(true, "true", false)]
	public void TrackLockLabelFollowsItsSavedStatus(bool unlockAtStart, string saved, bool locked)
	{
		PlayerPrefsWrapper.SetString("Harbour_locked_status", saved);
		var level = Make<LevelInformation>("Track", l => { l.name = "Harbour"; l.unlockAtStart = unlockAtStart; l.trackIndex = 1; });
		var lockLabel = new GameObject("LockLabel");
		lockLabel.transform.parent = level.transform;
		// The component is disabled once made, so the LockLabel child can be added before the
		// component first works; enabling it sets the label.
		Assert.False(level.enabled);
		level.enabled = true;
		Assert.Equal(locked, lockLabel.activeSelf);
		Assert.Equal(unlockAtStart ? "false" : saved, PlayerPrefs.GetString("Harbour_locked_status"));
		level.SendMessage("OnClick");
		Assert.Equal("Harbour", PlayerPrefs.GetString("gameTrack"));
		// A click saves the object name as the track, with a six-player limit for track index 1.
		Assert.Equal(6, PlayerPrefs.GetInt("multiplayerMaxPlayers"));
	}

	[Fact]
	public void TrackPastTheListSavesNothing()
	{
		// Index 2 is past the track list: a warning is logged and no track is saved.
		var level = Make<LevelInformation>("Track", l => l.trackIndex = 2);
		level.SendMessage("OnClick");
		Assert.Contains("Warning: cars index is worng ", Host.Logs);
		Assert.False(PlayerPrefs.HasKey("gameTrack"));
	}

	/// <summary>
	/// A path button under a menu: hover scale starts at 1 and the click message starts disabled.
	/// The click would send loadTrackWithPath with the path's name to the menu, and a LockLabel
	/// child reads Locked.
	/// </summary>
	static GameObject Path(string name, Transform parent)
	{
		var path = new GameObject(name, typeof(UIButtonScale), typeof(UIButtonMessageParam));
		path.transform.parent = parent;
		path.GetComponent<UIButtonScale>().hover = Vector3.one;
		var click = path.GetComponent<UIButtonMessageParam>();
		click.enabled = false;
		click.target = parent.gameObject;
		click.functionName = "loadTrackWithPath";
		click.parameter = name;
		var lockLabel = new GameObject("LockLabel", typeof(UILabel));
		lockLabel.transform.parent = path.transform;
		lockLabel.GetComponent<UILabel>().text = "Locked";
		return path;
	}

	[Fact]
	public void UnlockedPathsOpenAndLoadTheTrack()
	{
		var menu = new GameObject("Desert");
		// The menu stays inactive until the paths and both components exist, so they all start
		// together.
		menu.SetActive(false);
		GameObject curve = Path("Curve", menu.transform), hill = Path("Hill", menu.transform), cliff = Path("Cliff", menu.transform);
		menu.AddComponent<LoadTrack>();
		menu.AddComponent<LoadLevelPath>().paths = new[] { curve, hill, cliff };
		// Status keys are built as menu name, underscore, path name, then " Path_Status".
		PlayerProgress.UnlockLevel("Desert_Cliff Path_Status");
		menu.SetActive(true);
		Host.Step();
		// Curve starts unlocked and Hill locked, and both defaults are written back as strings.
		Assert.Equal("true", PlayerPrefs.GetString("Desert_Curve Path_Status"));
		Assert.Equal("false", PlayerPrefs.GetString("Desert_Hill Path_Status"));
		foreach (var (path, open) in new[] { (curve, true), (hill, false), (cliff, true) })
		{
			// Open paths clear the lock text, scale to 1.1 on hover and enable their click
			// message.
			Assert.Equal(open ? "" : "Locked", path.transform.FindChild("LockLabel").GetComponent<UILabel>().text);
			Assert.Equal(open ? 1.1f : 1f, path.GetComponent<UIButtonScale>().hover.x);
			Assert.Equal(open, path.GetComponent<UIButtonMessageParam>().enabled);
		}
		// A click on locked Hill loads nothing. Cliff saves PathToLoad and loads the Telvabex
		// level.
		hill.SendMessage("OnClick");
		Assert.Empty(Host.LoadedLevels);
		cliff.SendMessage("OnClick");
		Assert.Equal("Cliff", PlayerPrefs.GetString("PathToLoad"));
		Assert.Equal(new[] { "Telvabex" }, Host.LoadedLevels);
	}

	[Fact]
	public void LoadLevelLoadsTheNamedLevel()
	{
		Make<LoadTrack>("Menu").loadLevel("Garage");
		Assert.Equal("Garage", Application.loadedLevelName);
	}

	/// <summary>
	/// Quality above 50 picks HD: 51 shows the HD object and 50 the SD one. The null entry in
	/// hdObjects must not stop the rest from being set.
	/// </summary>
	[Theory]
	[InlineData(51, true)]
	[InlineData(50, false)]
	public void QualityPicksHdOrSdObjects(int deviceQuality, bool hd)
	{
		GameObject hdObj = new GameObject("Hd"), sdObj = new GameObject("Sd");
		// DeviceQuality is static and is restored in finally, even when an assertion fails.
		int before = QualityManager.DeviceQuality;
		QualityManager.DeviceQuality = deviceQuality;
		try
		{
			Make<SetQuality>("Quality", q => { q.hdObjects = new[] { hdObj, null }; q.sdObjects = new[] { sdObj }; });
			Host.Step();
			Assert.Equal((hd, !hd), (hdObj.activeSelf, sdObj.activeSelf));
		}
		finally { QualityManager.DeviceQuality = before; }
	}

	[Fact]
	public void AWrongKeySavedEarlierIsRefusedOnAwake()
	{
		// A wrong key saved before the screen opens must not load a level or show the wrong-answer
		// label.
		EncryptedPlayerPrefs.SetString("CDKey", "WRONG-KEY");
		enterCDKey screen = CdKeyScene.Open();
		Assert.Empty(Host.LoadedLevels);
		Assert.False(screen.wrongAnswer.enabled);
		// A new wrong entry neither loads a level nor replaces the saved key.
		CdKeyScene.Submit(screen, "OTHER-KEY");
		Assert.Empty(Host.LoadedLevels);
		Assert.Equal("WRONG-KEY", EncryptedPlayerPrefs.GetString("CDKey"));
	}
}
