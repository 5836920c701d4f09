/*
 * Tests for menu and leaderboard UI components. They are driven by SendMessage with event names
 * such as OnClick, OnPress and OnLayoutChanged, and by simulated key presses. Results are read
 * from object activity, label text, PlayerPrefs, and the host's logs and loaded-level list. The
 * Navigate helper holds one keyboard script, which the mode, track and effect screens must each
 * pass.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	/// <summary>
	/// Taking a Component lets callers pass either a Transform or any other component as the
	/// parent.
	/// </summary>
	static GameObject Child(string name, Component parent)
	{
		var go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	static string Text(Component label) { return label.GetComponent<UILabel>().text; }

	/// <summary>
	/// Counts scene objects with exactly this name. Tests use it to confirm that a screen or
	/// message object has been removed.
	/// </summary>
	internal static int Count(string name) { return Object.FindObjectsOfType(typeof(GameObject)).Count(o => o.name == name); }

	[Fact]
	public void SetActiveClosesTheOpenScreensAndShowsItsObject()
	{
		// A screen is pushed first so that the click can be seen to close it.
		GuiManager.PushGui("ProfileRewardsGui", "");
		var panel = new GameObject("panel");
		panel.SetActive(false);
		var button = Make<SetActive>("button", b => { b.go = panel; b.enable = true; });
		button.SendMessage("OnClick");
		Host.Step();
		Assert.True(panel.activeSelf);
		Assert.Equal(0, Count("ProfileRewardsGui"));
		button.go = null;
		button.SendMessage("OnClick");
		// A null target only logs an error.
		Assert.Contains("Error: EnableGameObject : go = null", Host.Logs);
	}

	[Fact]
	public void TabOnStartActivatesItsParentAndShowsTheNormalIcon()
	{
		// Setting the component's name renames its game object to "drift", which the tab later
		// reads as its parent's name.
		var bar = Make<gameTypeInfo>("bar", g => g.name = "drift");
		var tab = new GameObject("tab");
		tab.SetActive(false);
		tab.transform.parent = bar.transform;
		GameObject icon = Child("icon", tab.transform), iconD = Child("icon_d", tab.transform);
		icon.SetActive(false);
		// The tab is inactive when Tab is added, so activateOnStart is set before the component's
		// Awake and OnEnable run on activation.
		tab.AddComponent<Tab>().activateOnStart = true;
		tab.SetActive(true);
		// Activation writes the parent's name to gameLogicType, turns on the normal icon and hides
		// icon_d.
		Assert.Equal("drift", PlayerPrefs.GetString("gameLogicType"));
		Assert.True(icon.activeSelf);
		Assert.False(iconD.activeSelf);
	}

	[Fact]
	public void ShareButtonHidesTheTellAFriendPanelThenTogglesItAndItsIcons()
	{
		var panel = new GameObject("TellAFriend");
		var share = Make<ShareButtonToggle>("share");
		var icon = Make<UITextureDynamic>("icon", null, share.transform);
		var iconD = Make<UITextureDynamic>("icon_d", null, share.transform);
		Host.Step();
		// The first step hides the object named TellAFriend.
		Assert.False(panel.activeSelf);
		share.SendMessage("OnClick");
		Assert.True(panel.activeSelf);
		// Each click toggles the panel. While it is open, icon_d shows and icon is off.
		Assert.True(iconD.enabled && !icon.enabled);
		share.SendMessage("OnClick");
		Assert.False(panel.activeSelf);
		Assert.True(icon.enabled && !iconD.enabled);
	}

	[Fact]
	public void ComingSoonLabelTurnsOffOnlyBesideOtherItems()
	{
		var row = new GameObject("row");
		var soon = Make<fixCommingSoon>("soon", f => f.gameObject.AddComponent<UILabelDynamic>(), row.transform);
		var label = soon.GetComponent<UILabelDynamic>();
		// With no sibling in its row, the label stays on.
		Assert.True(label.enabled);
		Child("car", row.transform);
		// Toggling the object off and on reruns the check after a sibling has been added.
		soon.gameObject.SetActive(false);
		soon.gameObject.SetActive(true);
		Assert.False(label.enabled);
	}

	[Fact]
	public void LayoutForTheAspectIsAppliedAndAnUnknownAspectChangesNothing()
	{
		var layout = Make<BetterListLayout>("list", l => l.betterLayout.Add(new BetterListLayout.BetterLayout
			{ aspect = 1.5f, rowsCount = 3, cellSize = new Vector2(200, 80), uiScale = new Vector2(0.5f, 0.5f) }));
		var list = layout.GetComponent<BetterList>();
		// Only an entry whose aspect equals the value sent is applied. An aspect of 1.25 matches
		// none, so rowsCount stays 0.
		layout.SendMessage("OnLayoutChanged", 1.25f);
		Assert.Equal(0, list.rowsCount);
		layout.SendMessage("OnLayoutChanged", 1.5f);
		Assert.Equal(3, list.rowsCount);
		Assert.Equal(200, list.cellSize.x);
		Assert.Equal(0.5f, list.uiScale.y);
	}

	[Fact]
	public void ResultRowShowsRankNameScoreFlagAndCollapsesForNoResult()
	{
		var row = Make<ResultItem>("row", r =>
		{
			r.transform.localScale = new Vector3(1, 2, 1);
			r.rank = Make<UILabelDynamic>("rank");
			r.name = Make<UILabelDynamic>("name");
			r.points = Make<UILabelDynamic>("points");
			r.flag = Make<UITextureDynamic>("flag");
		});
		var result = new GetScorePlayer3 { name = "Sam", score = 420, country_code = "ae" };
		// The rank shows index + 1, so index 2 shows "3". The flag path is "flags/flag_" plus the
		// country code.
		row.Setup(result, 2);
		Assert.Equal(new[] { "3", "Sam", "420" }, new[] { Text(row.rank), Text(row.name), Text(row.points) });
		Assert.Equal("flags/flag_ae", row.flag.File);
		// A null result collapses the row by setting its y scale to 0.
		row.Setup(null, 3);
		Assert.Equal(0, row.transform.localScale.y);
		result.country_code = "";
		row.Setup(result, 0);
		// Setup with a result restores the original y scale of 2. An empty country code keeps the
		// previous flag file.
		Assert.Equal(2, row.transform.localScale.y);
		Assert.Equal("flags/flag_ae", row.flag.File);
	}

	[Fact]
	public void DifficultyButtonsFollowTheViewsDifficulty()
	{
		var view = Make<LeaderBoardView>("view", v => v.Difficulty = "easy");
		var easy = Make<leaderBoardDifficultyButton>("easy", b => b.leaderBoardView = view);
		var hard = Make<leaderBoardDifficultyButton>("hard", b => b.leaderBoardView = view);
		GameObject easyBg = Child("bg", easy), hardBg = Child("bg", hard), hardBgD = Child("bg_d", hard);
		Host.Step();
		// The test does not fix which of bg and bg_d marks the selected button. It reads the
		// selected look from the easy button.
		bool selectedLook = easyBg.activeSelf;
		Assert.Equal(new[] { !selectedLook, selectedLook }, new[] { hardBg.activeSelf, hardBgD.activeSelf });
		hard.SendMessage("OnClick");
		// Clicking sets the view's difficulty to the button's name, "hard", and the two buttons
		// swap looks.
		Assert.Equal("hard", view.Difficulty);
		Assert.Equal(new[] { selectedLook, !selectedLook, !selectedLook }, new[] { hardBg.activeSelf, hardBgD.activeSelf, easyBg.activeSelf });
	}

	[Fact]
	public void LeaderboardTabSetsTheBoardTypeSelectsItsOffsetAndShowsItsLabel()
	{
		var view = Make<LeaderBoardView2>("view", v => v.grid = Make<UIGridSelected>("tabs"));
		var offset = new GameObject("offset");
		var label = Make<UILabel>("type");
		var tab = Make<leaderBoardDifficultyButton2>("country", b =>
			{ b.leaderBoardView = view; b.lType = LeaderBoardView2.LeaderboardType.Country; b.offset = offset; b.typeLabel = label; });
		Host.Step();
		// The type label starts hidden.
		Assert.False(label.gameObject.activeSelf);
		tab.SendMessage("OnClick");
		Assert.Equal(LeaderBoardView2.LeaderboardType.Country, view.LType);
		// Clicking selects the tab's offset object in the view's grid and shows the label.
		Assert.Same(offset, view.grid.Selected);
		Assert.True(label.gameObject.activeSelf);
	}

	[Fact]
	public void MessageButtonSendsItsCommandAndTakesTheMessageAway()
	{
		var track = Make<LoadTrack>("track", t => t.TrackName = "City");
		var field = Make<message_button_element>("field", m =>
			{ m.type = message_button_element.ElementType.InputField; m.command = "loadTrackWithPath"; m.sender = track.gameObject; });
		var text = Make<UILabelDynamic>("text", null, field.transform);
		// Setting Text writes to the child label.
		field.Text = "north";
		Assert.Equal("north", Text(text));
		var message = Make<message_button_element>("msg", m => { m.command = "loadLevel"; m.sender = track.gameObject; });
		message.SendMessage("OnPress", true);
		field.SendMessage("OnPress", false);
		// A press on a message button and a release (false) on the field are both expected to load
		// nothing here.
		Assert.Empty(Host.LoadedLevels);
		Make<GuiManager>("gui").ShowMessage("Saved", 5, Color.white);
		// With a message shown, a press on the field removes the OkMessage, stores the field text
		// as PathToLoad, and sends loadTrackWithPath to the track, which loads "City".
		field.SendMessage("OnPress", true);
		Host.Step();
		Assert.Equal(0, Count("OkMessage"));
		Assert.Equal("north", PlayerPrefs.GetString("PathToLoad"));
		Assert.Equal(new[] { "City" }, Host.LoadedLevels);
	}

	[Fact]
	public void OkButtonSendsItsMessageToTheSenderOnPressOnly()
	{
		var panel = new GameObject("panel");
		panel.SetActive(false);
		var sender = Make<SetActive>("dialog", s => { s.go = panel; s.enable = true; });
		var ok = Make<ok_cancel_message_element>("ok", e => { e.type = ok_cancel_message_element.ElementType.OkButton; e.Sender = sender.gameObject; });
		// The first press comes before txt is set and shows nothing.
		ok.SendMessage("OnPress", true);
		Assert.False(panel.activeSelf);
		ok.txt = "OnClick";
		// A release (false) sends nothing. The next press sends the message named by txt, OnClick,
		// which makes the SetActive sender show the panel.
		ok.SendMessage("OnPress", false);
		Assert.False(panel.activeSelf);
		ok.SendMessage("OnPress", true);
		Assert.True(panel.activeSelf);
	}

	/// <summary>Moves right, bumps the row's end, moves back left, then presses Return.</summary>
	static void Navigate(UIGridSelected grid, GameObject first, GameObject second)
	{
		// The first button is expected to be selected after the first step.
		Host.Step();
		Assert.Same(first, grid.Selected);
		// The D key moves right like RightArrow. RightArrow on the last button then stays put
		// because it has no right neighbour.
		Host.PressKeys(KeyCode.D);
		Host.Step();
		Assert.Same(second, grid.Selected);
		Host.PressKeys(KeyCode.RightArrow);
		Host.Step();
		Assert.Same(second, grid.Selected);
		Host.PressKeys(KeyCode.LeftArrow);
		Host.Step();
		// A moves left like LeftArrow. After LeftArrow has already reached the first button, A
		// stays put.
		Host.PressKeys(KeyCode.A);
		Host.Step();
		Assert.Same(first, grid.Selected);
		// Return acts on the grid's selection, which is the first button, not on
		// UICamera.selectedObject. That is why the callers expect the first track to load, and why
		// the selected object is then cleared.
		UICamera.selectedObject = second;
		Host.PressKeys(KeyCode.Return);
		Host.Step();
		Assert.Null(UICamera.selectedObject);
	}

	/// <summary>
	/// The track name equals the object name. The callers expect that name in LoadedLevels after
	/// Return.
	/// </summary>
	static T Button<T>(string track, UIGridSelected grid) where T : Component
	{
		var button = Make<T>(track, null, grid.transform);
		button.gameObject.AddComponent<PhotonTrackButton>().track = track;
		return button;
	}

	[Fact]
	public void ModeKeysMoveAlongModeButtonsAndReturnClicks()
	{
		var gui = Make<select_mode_gui>("modes", s => s.grid = Make<UIGridSelected>("grid"));
		ModeButton lap = Button<ModeButton>("lap", gui.grid), drift = Button<ModeButton>("drift", gui.grid);
		// The outer ends have no links, which is what makes the end-of-row key presses stay in
		// place.
		lap.right = drift;
		drift.left = lap;
		Navigate(gui.grid, lap.gameObject, drift.gameObject);
		Assert.Equal(new[] { "lap" }, Host.LoadedLevels);
	}

	[Fact]
	public void TrackKeysMoveAlongTrackButtonsAndReturnClicks()
	{
		var gui = Make<select_track_gui>("tracks", s => s.grid = Make<UIGridSelected>("grid"));
		TrackButton city = Button<TrackButton>("city", gui.grid), desert = Button<TrackButton>("desert", gui.grid);
		city.right = desert;
		desert.left = city;
		Navigate(gui.grid, city.gameObject, desert.gameObject);
		Assert.Equal(new[] { "city" }, Host.LoadedLevels);
	}

	[Fact]
	public void EffectKeysMoveAlongEffectButtonsAndReturnClicks()
	{
		var gui = Make<BuyEffectGui>("effects", s => s.grid = Make<UIGridSelected>("grid"));
		EffectsButton nos = Button<EffectsButton>("nos", gui.grid), smoke = Button<EffectsButton>("smoke", gui.grid);
		nos.Right = smoke;
		smoke.Left = nos;
		Navigate(gui.grid, nos.gameObject, smoke.gameObject);
		Assert.Equal(new[] { "nos" }, Host.LoadedLevels);
	}
}
