/*
 * Drives store, reward and menu components through their Unity messages and checks what they open,
 * save, show and load. Screens opened by clicks are counted with MenuTests.Count, which shows that
 * a second click does not open a second copy. The ad and arena tests advance the engine frame by
 * frame with Host.Frames to check timed behaviour. Dispose resets ToggleUnlockButton.SoccerArena,
 * so a purchase in one test does not carry into the next.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class StoreTests : SceneTest, System.IDisposable
{
	/// <summary>Stands for the scene scripts that take these messages (none is in the game's code).</summary>
	public class Receiver : MonoBehaviour
	{
		/// <summary>
		/// Each message is recorded with its sender's name, so the tests can see who sent it and
		/// how often.
		/// </summary>
		public List<string> got = new List<string>();
		void OnGameObjectCollision(GameObject sender) { got.Add("hit " + sender.name); }
		void OnGameObjectMouseDown(GameObject sender) { got.Add("down " + sender.name); }
	}

	public void Dispose()
	{
		// xUnit disposes the test class after each test. SoccerArena is a static property set here
		// by reflection, so every test starts with it false.
		typeof(ToggleUnlockButton).GetProperty("SoccerArena").SetValue(null, false);
	}

	[Fact]
	public void AchievementTipOpensTheRulesOnceInPlaceOfTheMenu()
	{
		var menu = new GameObject("menu");
		// A "menu" object under MainMenuView stands in for the view that the rules screen
		// replaces.
		menu.transform.parent = new GameObject("MainMenuView").transform;
		var tip = Make<OpenAchievementTip>("tip");
		tip.SendMessage("OnClick");
		tip.SendMessage("OnClick");
		// Two clicks open a single rules screen under MainMenuView and hide the menu.
		Assert.Equal(1, MenuTests.Count("Achievmentrules"));
		Assert.Equal("MainMenuView", GameObject.Find("Achievmentrules").transform.parent.name);
		Assert.False(menu.activeSelf);
		// Undoing the one pushed command closes the rules and, after a step, shows the menu again;
		// no other command is left.
		Manager.Instance.PopLastCommand().UnDo();
		Host.Step();
		Assert.True(menu.activeSelf);
		Assert.Equal(0, MenuTests.Count("Achievmentrules"));
		Assert.Null(Manager.Instance.PopLastCommand());
	}

	[Fact]
	public void WeeklyRewardsOpensTheRewardsScreenOnceOnTheProfilePage()
	{
		// The rewards screen is parented to the ProfilePage object, so one must exist.
		new GameObject("ProfilePage");
		var rewards = Make<LoadWeeklyRewards>("rewards");
		rewards.SendMessage("OnClick");
		rewards.SendMessage("OnClick");
		Assert.Equal(1, MenuTests.Count("ProfileRewardsGui"));
		Assert.Equal("ProfilePage", GameObject.Find("ProfileRewardsGui").transform.parent.name);
	}

	[Fact]
	public void RewardMeterShowsSavedDaysAndOpensTheCarsScreenAlone()
	{
		PlayerPrefs.SetInt("RewardDays", 12);
		var meter = Make<RewardMeter>("meter", m => { m.pbLabel_MonthlyReturn = Make<UILabelDynamic>("days"); m.pbGui_MonthlyReturn = Make<progressBarGUI>("bar"); });
		// Before the first step the label shows "-"; afterwards 12 saved days read "12/30" and the
		// bar shows 40 (12 / 30 = 0.4).
		Assert.Equal("-", meter.pbLabel_MonthlyReturn.TextKey);
		Host.Step();
		Assert.Equal("12/30", meter.pbLabel_MonthlyReturn.TextKey);
		Assert.Equal(40, meter.pbGui_MonthlyReturn.progress);
		// With the rewards screen open, clicks swap it for the cars screen. Two clicks still leave
		// one cars screen and no rewards screen.
		GuiManager.PushGui("ProfileRewardsGui", "");
		meter.SendMessage("OnClick");
		meter.SendMessage("OnClick");
		Host.Step();
		Assert.Equal(1, MenuTests.Count("ProfileCarsGui"));
		Assert.Equal(0, MenuTests.Count("ProfileRewardsGui"));
	}

	/// <summary>
	/// An empty ownerId shows the owner part with progress 50 and another owner the member part
	/// with 0. With no joined club the default part shows and the bar is hidden.
	/// </summary>
	[Theory]
	[InlineData("", "owner", 50)]
	[InlineData("someone", "member", 0)]
	[InlineData(null, "default", -1)]
	public void RewardInfoShowsThePartForTheJoinedClub(string owner, string shown, int progress)
	{
		Make<DriftClubManager>("clubs", m => m.joinedClub = owner == null ? null : new DriftClub { club_info = new DriftClubInfo { ownerId = owner, point = 12500 } });
		var info = Make<RewardInfo>("info", r =>
			{ r.ownerReward = new GameObject("owner"); r.memberReward = new GameObject("member"); r.defaultReward = new GameObject("default"); });
		var bar = Make<progressBarGUI>("bar", null, info.transform);
		Host.Step();
		foreach (GameObject part in new[] { info.ownerReward, info.memberReward, info.defaultReward })
			Assert.Equal(part.name == shown, part.activeSelf);
		Assert.Equal(progress >= 0, bar.gameObject.activeSelf);
		// Eighty frames let the bar reach its value before it is compared; a hidden bar stays at
		// 0.
		Host.Frames(80);
		Assert.Equal(System.Math.Max(progress, 0), bar.progress);
	}

	[Fact]
	public void BuyEffectAsksTheCameraForTheShopOutsideTheGarageAndCountsWhatIsLeft()
	{
		var screen = Make<BuyEffectGui>("buyEffectGui", g => g.grid = Make<UIGridSelected>("grid"));
		screen.gameObject.SetActive(false);
		var camera = Make<GarageCamera>("camera", c => c.buyEffectGui = screen);
		var buy = Make<BuyEffect>("buy", b => b.cameraObj = camera.gameObject);
		var count = Make<UILabel>("EffectCount");
		// Outside the garage a click asks the camera to show the buy screen. Once a DirectorGarage
		// exists, the click leaves the screen hidden.
		buy.SendMessage("OnClick");
		Assert.True(screen.gameObject.activeSelf);
		screen.gameObject.SetActive(false);
		Make<DirectorGarage>("garage");
		buy.SendMessage("OnClick");
		Assert.False(screen.gameObject.activeSelf);
		PlayerPrefs.SetInt("EFFECT", 5);
		PlayerPrefs.SetInt("ConsumedEffect", 2);
		// The count shows EFFECT minus ConsumedEffect, 5 − 2 = 3, and is held at zero when more
		// were consumed: 5 − 7 shows 0.
		buy.UpdateLabel();
		Assert.Equal("3", count.text);
		PlayerPrefs.SetInt("ConsumedEffect", 7);
		buy.UpdateLabel();
		Assert.Equal("0", count.text);
	}

	[Fact]
	public void ArenaStaysLockedUnpaidAndUnlocksAndLoadsOnlyOnceTheStoreVerifies()
	{
		// The store object is made first; the arena button then sets up with the locked part
		// shown.
		Make<ToggleUnlockButton>("store");
		GameObject locked = new GameObject("locked"), unlocked = new GameObject("unlocked");
		var arena = Make<BuyArena>("arena", b =>
		{
			b.locked = locked;
			b.unlocked = unlocked;
			b.instantLoad = true;
			b.gameObject.AddComponent<PhotonTrackButton>().track = "Soccer";
		});
		Assert.True(locked.activeSelf && !unlocked.activeSelf);
		// OnBuy alone changes nothing, even three frames later.
		arena.OnBuy();
		Host.Frames(3);
		Assert.True(locked.activeSelf && !unlocked.activeSelf);
		Assert.Empty(Host.LoadedLevels);
		// Only a verified purchase unlocks the arena and, with instantLoad, loads its Soccer
		// track.
		Assert.True(Billing.Verify(InAppProducts.SoccerArenaInApp));
		Assert.True(unlocked.activeSelf && !locked.activeSelf);
		Assert.Equal(new[] { "Soccer" }, Host.LoadedLevels);
		// After the purchase is verified, a second OnBuy leaves nothing for Verify to confirm.
		arena.OnBuy();
		Assert.False(Billing.Verify(InAppProducts.SoccerArenaInApp));
	}

	[Fact]
	public void AdCountdownRunsFiveSecondsThenAsksForTheAdPlaylist()
	{
		AdColony.RequestedZones.Clear();
		// ZoneIds is cleared so the ids compared at the end come from InitializeAdColony.
		AdColony.ZoneIds = null;
		Make<InitializeAdColony>("adcolony");
		// The grid sits under carView inside _Inst_GarageScene; the countdown must select its car
		// button there.
		var grid = Make<UIGridSelected>("camera", null, new GameObject("carView").transform);
		grid.transform.parent.parent = new GameObject("_Inst_GarageScene").transform;
		var ads = Make<AdsPlaylist>("ads", a =>
			{ a.textLabel = Make<UILabel>("count"); a.progressBar = Make<progressBarGUI>("bar"); a.carButton = Make<CarButton>("car"); });
		ads.gameObject.SetActive(false);
		ads.StartTimer("coupe");
		Assert.Equal("5", ads.textLabel.text);
		Assert.Equal("coupe", ads.carButton.car);
		Assert.Same(ads.carButton.gameObject, grid.Selected);
		// At 0.25 seconds a frame, five frames make 1.25 s: the label shows 4 and the bar 75,
		// since 3.75 of 5 seconds remain.
		Host.Frames(5, 0.25f);
		Assert.Equal("4", ads.textLabel.text);
		Assert.Equal(75, ads.progressBar.progress);
		// After 19 frames (4.75 s) nothing is requested yet. Two more frames pass 5 s, so the ad
		// zones are requested and the ads object destroys itself.
		Host.Frames(14, 0.25f);
		Assert.Empty(AdColony.RequestedZones);
		Host.Frames(2, 0.25f);
		Assert.Equal(AdColony.ZoneIds, AdColony.RequestedZones);
		Assert.False(ads);
	}

	[Fact]
	public void AdColonyIsConfiguredWithTheGamesIds()
	{
		// AppId is cleared so the assertion sees what InitializeAdColony sets after a step.
		AdColony.AppId = null;
		Make<InitializeAdColony>("ads");
		Host.Step();
		Assert.Equal(ConfigFile.AdColonyAppId, AdColony.AppId);
		Assert.Equal(new[] { ConfigFile.AdColonyZoneId }, AdColony.ZoneIds);
		Assert.DoesNotContain("Error: Adcolony appid or zone id empty", Host.Logs);
	}

	[Fact]
	public void UpdateButtonOpensTheStorePageAndOutlivesALevelLoad()
	{
		var update = Make<UpdateGame>("update");
		Host.Step();
		update.SendMessage("OnClick");
		// The click logs an OpenURL for the Play store page of the game's id, and the object
		// survives loading Garage.
		Assert.Contains("Log: OpenURL https://play.google.com/store/apps/details?id=" + ConfigFile.GooglePlayId, Host.Logs);
		Application.LoadLevel("Garage");
		Host.Step();
		Assert.True(update);
	}

	[Fact]
	public void CrashLogStartsCrashReportingAndOutlivesALevelLoad()
	{
		var log = Make<CrashLog>("crash");
		// Crash reporting starts as soon as the object is made, with no step.
		Assert.Contains(Host.Logs, l => l.StartsWith("Log: Crash reporting started for YOUR_CRASHLOG_APP_ID"));
		Application.LoadLevel("Garage");
		Host.Step();
		Assert.True(log);
	}

	[Fact]
	public void ChatOptionsHideForOwnMessagesAndToggleThePopupForOthers()
	{
		var list = Make<ChatList>("chat");
		GameObject popup = new GameObject("popup"), popup2 = new GameObject("popup2");
		var mine = Make<ChatOptions>("mine", c => c.Popup = popup, list.transform);
		// Options on the user's own message hide themselves.
		mine.Setup(new ChatMessage { SenderId = ConfigFile.UserId });
		Assert.False(mine.gameObject.activeSelf);
		var other = Make<ChatOptions>("other", c => c.Popup = popup, list.transform);
		var third = Make<ChatOptions>("third", c => c.Popup = popup2, list.transform);
		other.Setup(new ChatMessage { SenderId = "u7" });
		other.SendMessage("OnClick");
		Assert.True(popup.activeSelf);
		// Opening popup2 closes popup, and a second click on third closes popup2 again. Toggling
		// must log no errors.
		third.SendMessage("OnClick");
		Assert.Equal(new[] { false, true }, new[] { popup.activeSelf, popup2.activeSelf });
		third.SendMessage("OnClick");
		Assert.False(popup2.activeSelf);
		Assert.DoesNotContain(Host.Logs, l => l.StartsWith("Error:"));
	}

	[Fact]
	public void CollisionIsForwardedToEveryListedObject()
	{
		Receiver a = Make<Receiver>("a"), b = Make<Receiver>("b");
		var wall = Make<ForwardOnCollision>("wall", f => f.to = new[] { a.gameObject, b.gameObject });
		// The collision is built from a's transform, yet the sender each receiver records is the
		// wall itself.
		wall.SendMessage("OnCollisionEnter", new Collision(a.transform));
		Assert.Equal(new[] { "hit wall" }, a.got);
		Assert.Equal(new[] { "hit wall" }, b.got);
	}

	[Fact]
	public void MouseDownIsForwardedToEveryListedObject()
	{
		Receiver a = Make<Receiver>("a"), b = Make<Receiver>("b");
		var sign = Make<ForwardOnMouseDown>("sign", f => f.to = new[] { a.gameObject, b.gameObject });
		// Each listed object gets one mouse-down message naming the sign as sender.
		sign.SendMessage("OnMouseDown");
		Assert.Equal(new[] { "down sign" }, a.got);
		Assert.Equal(new[] { "down sign" }, b.got);
	}
}
