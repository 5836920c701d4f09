/*
 * Tests for multiplayer menu buttons, the NetworkLobby states they move between, and Photon room
 * handling under the test host. Most facts create a lobby, add a button, send OnClick or OnPress,
 * and then check lobby.state, PlayerPrefs, object activity or the OkMessage label. Network events
 * are simulated with Host.Broadcast. Room connects and creates a room named Desert, which several
 * facts then expect as the level to load. The pause fact uses Thread.Sleep, which advances real
 * time rather than host steps.
 */
using System.Threading;
using UnityEngine;
using Xunit;

public class MultiplayerTests : SceneTest
{
	/// <summary>
	/// Receives the "Done" message by name. The tests read done to see whether the callback was
	/// sent.
	/// </summary>
	public class Callback : MonoBehaviour { public bool done; void Done() { done = true; } }

	static NetworkLobby Lobby(string state = "") { return Make<NetworkLobby>("lobby", l => l.state = state); }
	static void Room() { PhotonNetwork.ConnectUsingSettings("1.0"); PhotonNetwork.CreateRoom("Desert"); }
	static T W<T>(string name = "w") where T : Component { return Make<T>(name); }
	/// <summary>
	/// GameObject.Find returns null when there is no OkMessage, so this throws instead of returning
	/// text.
	/// </summary>
	static string Message() { return GameObject.Find("OkMessage").GetComponent<UILabel>().text; }

	/// <summary>
	/// Builds MainMenuView with a main_menu child. The commands are expected to open
	/// multiplayer_menu under MainMenuView and hide main_menu.
	/// </summary>
	static GameObject MenuView(out GameObject main)
	{
		var view = new GameObject("MainMenuView");
		main = new GameObject("main_menu");
		main.transform.parent = view.transform;
		return view;
	}

	[Fact]
	public void CreateSavesTheTypedServerNameMovesTheLobbyAndCallsTheSenderBack()
	{
		var sender = W<Callback>();
		// Before any lobby exists, Create is expected not to call back.
		ButtonMultiplayerCreate.Create(sender.gameObject, "Done", "Failed");
		Assert.False(sender.done);
		NetworkLobby lobby = Lobby();
		var label = W<UILabel>();
		var button = Make<ButtonMultiplayerCreate>("create", b => b.serverLabel = label);
		// The label starts with "enter server name". Pressing the button saves the typed name and
		// moves the lobby to CreateHostState.
		Assert.Equal("enter server name", label.text);
		label.text = "Bob";
		button.SendMessage("OnPress", true);
		Assert.Equal("Bob", PlayerPrefs.GetString("serverName"));
		Assert.Equal("CreateHostState", lobby.state);
		Assert.DoesNotContain(Host.Logs, l => l.StartsWith("Exception:"));
		// Once the lobby is in CreateHostState, Create calls the sender's Done.
		ButtonMultiplayerCreate.Create(sender.gameObject, "Done", "Failed");
		Assert.True(sender.done);
	}

	[Fact]
	public void JoinAndPrepareConnectMoveTheLobbyToTheHostList()
	{
		NetworkLobby lobby = Lobby();
		W<ButtonMultiplayerJoin>().SendMessage("OnClick");
		Assert.Equal("JointHostState", lobby.state);
		lobby.NextState("InitState");
		var prepare = W<ButtonMultiplayerPrepareConnect>();
		Host.Step();
		// From InitState, pressing prepare-connect also leads to JointHostState.
		prepare.SendMessage("OnPress", true);
		Assert.Equal("JointHostState", lobby.state);
	}

	[Fact]
	public void EndEndsTheLobbyAndAFailedConnectionUndoesTheLastCommand()
	{
		NetworkLobby lobby = Lobby();
		MenuView(out GameObject main);
		// Replaces the last screen with multiplayer_menu under MainMenuView, which hides
		// main_menu.
		CreatePrefabCommand.Do(new[] { "multiplayer_menu" }, AddToPoolProperty.AddType.ReplaceLast, "MainMenuView", "");
		var end = W<ButtonMultiplayerEnd>();
		Host.Step();
		// A failed connection ends the lobby, removes multiplayer_menu and shows main_menu again.
		Host.Broadcast("OnFailedToConnect", NetworkConnectionError.ConnectionFailed);
		Host.Step();
		Assert.Equal("EndState", lobby.state);
		Assert.Null(GameObject.Find("multiplayer_menu"));
		Assert.True(main.activeSelf);
		lobby.NextState("DoStartGame");
		// Destroying the end button leaves DoStartGame untouched. From JointHostState, destroying
		// it ends the lobby.
		Object.DestroyImmediate(end.gameObject);
		Assert.Equal("DoStartGame", lobby.state);
		end = W<ButtonMultiplayerEnd>();
		Host.Step();
		lobby.NextState("JointHostState");
		Object.DestroyImmediate(end.gameObject);
		Assert.Equal("EndState", lobby.state);
	}

	[Fact]
	public void InitTabActivatesTheLobbyRecoversOnlyWhileActiveAndShowsTheSelectedTracksLimit()
	{
		NetworkLobby lobby = Lobby();
		var tabs = new GameObject("tabs").transform;
		var multi = Make<UIRadioButton>("multiplayer", b => b.gameObject.AddComponent<ButtonMultiplayerInit>(), tabs);
		var single = Make<UIRadioButton>("single", null, tabs);
		Host.Step();
		multi.SendMessage("OnClick");
		Assert.Equal("InitState", lobby.state);
		lobby.NextState("JointHostState");
		// While multiplayer is the selected tab, a lost connection returns the lobby to InitState.
		Host.Broadcast("OnDisconnectedFromServer", NetworkDisconnection.LostConnection);
		Assert.Equal("InitState", lobby.state);
		single.SendMessage("OnClick");
		Assert.Equal("EndState", lobby.state);
		// After switching to single, the lobby is in EndState and a failed connection leaves it
		// there.
		Host.Broadcast("OnFailedToConnect", NetworkConnectionError.ConnectionFailed);
		Assert.Equal("EndState", lobby.state);

		var grid = W<UIGridSelected>("NetworkLevelSelection");
		var level = Make<LevelInformation>("Harbour", l => l.trackIndex = 1, grid.transform);
		var players = W<UILabel>("NetWorkMaxPlayersLabel");
		level.SendMessage("OnClick");
		grid.Selected = level.gameObject;
		// The Harbour entry is selected with trackIndex 1, and the max-players label is expected
		// to read 6.
		multi.SendMessage("OnSelectItem");
		Assert.Equal("6", players.text);
	}

	[Fact]
	public void StartFixesTheTimeLoadsTheFirstTrackAndALoadingLobbyHidesTheOtherScreens()
	{
		NetworkLobby lobby = Lobby();
		Room();
		var garage = W<UILabel>("garageButton");
		var start = W<ButtonMultiplayerStart>();
		var label = Make<UILabelDynamic>("Label", null, start.transform);
		var other = new GameObject("otherScreen");
		Make<ButtonMultiplayerStart>("start", null, other.transform);
		Host.Step();
		// The start label's text key is set to "Start".
		Assert.Equal("Start", label.TextKey);
		start.SendMessage("OnPress", true);
		// Pressing start fixes gameTime at 420, loads the room's level Desert, and moves the lobby
		// to DoStartGame.
		Assert.Equal(420, PlayerPrefs.GetInt("gameTime"));
		Assert.Equal(new[] { "Desert" }, Host.LoadedLevels);
		Assert.Equal("DoStartGame", lobby.state);
		// The garage and this start button hide at once. The other screen, which holds a second
		// start button, hides only after the next step.
		Assert.False(garage.gameObject.activeSelf || start.gameObject.activeSelf);
		Assert.True(other.activeSelf);
		Host.Step();
		Assert.False(other.activeSelf);
	}

	[Fact]
	public void TestMasterServerOpensTheMultiplayerMenuAndShowsAFailedServersAddressInRed()
	{
		Lobby();
		W<GuiManager>();
		MenuView(out GameObject main);
		var button = W<ButtonMultiplayerTestMasterServer>();
		Host.Step();
		// The button hides itself on the first step, so the test reactivates it before pressing.
		Assert.False(button.gameObject.activeSelf);
		button.gameObject.SetActive(true);
		button.SendMessage("OnPress", true);
		// Pressing sets gameType to multiplayer, opens multiplayer_menu under MainMenuView, and
		// hides main_menu.
		Assert.Equal("multiplayer", PlayerPrefs.GetString("gameType"));
		Assert.Equal("MainMenuView", GameObject.Find("multiplayer_menu").transform.parent.name);
		Assert.False(main.activeSelf);
		// This master-server event value is expected to show a red message containing the server's
		// address.
		Host.Broadcast("OnMasterServerEvent", (MasterServerEvent)2);
		Assert.Contains("127.0.0.1", Message());
		Assert.Equal(Color.red, GameObject.Find("OkMessage").GetComponent<UILabel>().color);
	}

	[Fact]
	public void ConnectingTestingResetsTheLobbyShowsTheResultAndHides()
	{
		NetworkLobby lobby = Lobby("EndState");
		var label = W<UILabel>();
		var panel = Make<ConnectingTesting>("testing", c => c.message = label);
		// Creating the panel from EndState resets the lobby to InitState and shows "checking
		// connection".
		Assert.Equal("InitState", lobby.state);
		Assert.Equal("checking connection", label.text);
		Host.Frames(10);
		// The text is "Error" after 10 frames, and the panel hides within 50 more.
		Assert.Equal("Error", label.text);
		Host.Frames(50);
		Assert.False(panel.gameObject.activeSelf);
	}

	[Fact]
	public void HostRowShowsTheHostAndItsPing()
	{
		MultiplayerUpdateHostIcon icon = null;
		var host = Make<HostInformation>("host", h =>
		{
			h.level = "harbour";
			icon = h.gameObject.AddComponent<MultiplayerUpdateHostIcon>();
			icon.hostLabel = W<UILabelDynamic>(); icon.playersLabel = W<UILabelDynamic>(); icon.pingLabel = W<UILabelDynamic>();
			icon.trackIcon = W<UITextureDynamic>(); icon.modeIcon = W<UITextureDynamic>(); icon.difficultyIcon = W<UITextureDynamic>();
		});
		// With no host data, the host label stays empty.
		icon.Fix();
		Assert.Equal("", icon.hostLabel.TextKey);
		host.hostData = new HostData { gameName = "Bob's long server", connectedPlayers = 2, playerLimit = 8, ip = new[] { "127.0.0.1" } };
		icon.Fix();
		// The 17-character game name is expected to be shortened to its first ten characters. The
		// track icon is "track_" plus the level, and players show as connected/limit, here 2/8.
		Assert.Equal("Bob's long", icon.hostLabel.TextKey);
		Assert.Equal("track_harbour", icon.trackIcon.File);
		Assert.Equal("2/8", icon.playersLabel.TextKey);
		Assert.False(icon.modeIcon.enabled);
		// The ping label starts as a single space and is expected to reach "0" within 100 frames.
		Assert.Equal(" ", icon.pingLabel.TextKey);
		Assert.True(Host.RunUntil(() => icon.pingLabel.TextKey == "0", 100));
	}

	static MultiplayerUpdatePlayerIcon PlayerRow(string name, PhotonPlayer player)
	{
		// The row is ready to start and is flagged as server when its player is the master client.
		// Fix is sent so the labels fill without a step.
		var row = Make<MultiplayerPlayerInformation>(name, i => { i.player = player; i.readyToStart = true; i.isServer = player.isMasterClient; })
			.gameObject.AddComponent<MultiplayerUpdatePlayerIcon>();
		row.icon = W<UITextureDynamic>(); row.background = W<UITextureDynamic>(); row.background.File = "bg";
		row.nameLabel = W<UILabelDynamic>(); row.stateLabel = W<UILabelDynamic>(); row.pingLabel = W<UILabelDynamic>();
		row.SendMessage("Fix");
		return row;
	}

	[Fact]
	public void PlayerRowsShowNamesStatesAndEachPlayersSharedPing()
	{
		NetworkLobby lobby = Lobby();
		Room();
		PhotonPlayer other = Host.PhotonPlayerJoins(2, "Ann");
		// Ann's ping of 55 is stored in the lobby through the RPC, and her row reads it from
		// there.
		lobby.photonView.RPC("setPlayerPing", PhotonTargets.All, other, "Ann", 55);
		MultiplayerUpdatePlayerIcon me = PlayerRow("Me", PhotonNetwork.player), ann = PlayerRow("Ann", other);
		// The local master's row shows a red name, the server icon, "Started" and a ping of "-".
		Assert.Equal(Color.red, me.nameLabel.color);
		Assert.Equal("Ann", ann.nameLabel.TextKey);
		Assert.True(me.icon.enabled && !ann.icon.enabled);
		Assert.Equal("Started", me.stateLabel.TextKey);
		Assert.Equal("Ready", ann.stateLabel.TextKey);
		// The other player's row shows "Ready", and its background "bg" gains the "_d" suffix.
		Assert.Equal("bg_d", ann.background.File);
		Assert.Equal("-", me.pingLabel.TextKey);
		Assert.Equal("55", ann.pingLabel.TextKey);
		// The local player has no stored ping and reads 0.
		Assert.Equal(0, lobby.GetPlayerPing(PhotonNetwork.player, "Me"));
		Assert.Equal(55, lobby.GetPlayerPing(other, "Ann"));
	}

	[Fact]
	public void PhotonEndLeavesTheRoomAndAFailureReturnsToTheRoomList()
	{
		NetworkLobby lobby = Lobby("CreateHostState");
		W<PhotonShowAllRoomsButton>();
		var loading = W<ProgressLoadingMultiLevel>();
		W<GuiManager>();
		var end = W<PhotonButtonMultiplayerEnd>();
		Room();
		// Pressing end leaves the room and keeps CreateHostState.
		end.SendMessage("OnPress", true);
		Assert.False(PhotonNetwork.inRoom);
		Assert.Equal("CreateHostState", lobby.state);
		Room();
		// A failed join leaves the room and returns to JointHostState. It also removes the loading
		// object, which Unity's null check treats as false, and shows a message.
		Host.Broadcast("OnPhotonJoinRoomFailed", null);
		Host.Step();
		Assert.False(PhotonNetwork.inRoom);
		Assert.Equal("JointHostState", lobby.state);
		Assert.False(loading);
		Assert.Equal("Failed to join room", Message());
		lobby.NextState("InitState");
		W<PhotonButtonMultiplayerEnd>();
		Room();
		// From InitState, with an end button present, leaving the room also leads to
		// JointHostState.
		PhotonNetwork.LeaveRoom();
		Assert.Equal("JointHostState", lobby.state);
	}

	static GameObject KickButton(PhotonPlayer player)
	{
		var owner = Make<PhotonPlayerInformation>("row", i => i.player = player);
		var kick = Make<PhotonCickPlayer>("kick", null, owner.transform);
		// Binds the kick button to its owning row.
		kick.Set(owner);
		return kick.gameObject;
	}

	[Fact]
	public void KickIsOnlyForTheMasterOnOthersRowsAndClosesTheirConnection()
	{
		// Outside a room, and on the master's own row, the button is hidden.
		Assert.False(KickButton(new PhotonPlayer(3, "Bo")).activeSelf);
		Room();
		PhotonPlayer other = Host.PhotonPlayerJoins(2, "Ann");
		Assert.False(KickButton(PhotonNetwork.player).activeSelf);
		GameObject kick = KickButton(other);
		Assert.True(kick.activeSelf);
		// Pressing kick on another player's row removes that player from playerList.
		kick.SendMessage("OnPress", true);
		Assert.DoesNotContain(other, PhotonNetwork.playerList);
	}

	[Fact]
	public void CreateRoomButtonMakesTheRoomThenCallsTheSenderBack()
	{
		Lobby();
		PlayerPrefs.SetString("gameTrack", "Harbour");
		var sender = W<Callback>();
		PhotonCreateRoomButton.Create(sender.gameObject, "Done", "Failed");
		// The room exists at once, but the callback arrives only within the next 5 frames.
		Assert.True(PhotonNetwork.inRoom);
		Assert.False(sender.done);
		Assert.True(Host.RunUntil(() => sender.done, 5));
	}

	static void Pause(bool paused) { Host.Broadcast("OnApplicationPause", paused); }

	[Fact]
	public void APauseInARoomLongerThanTheTimeOutDisconnectsAndAResumeClearsTheCount()
	{
		NetworkLobby.EnableSwitchMasterServer = true;
		Room();
		ApplicationPauseMonitor.CreateGo();
		// Pauses are measured in real time. This timeOut is reached within the polling window
		// below.
		ApplicationPauseMonitor.SP.timeOut = 10;
		Host.Step();
		// Two short pauses, each followed by a resume, keep the room. This shows that a resume
		// clears the accumulated count.
		for (int i = 0; i < 2; i++) { Pause(true); Thread.Sleep(600); Pause(false); Thread.Sleep(300); }
		Assert.True(PhotonNetwork.inRoom);
		Pause(true);
		// A long pause is polled for up to 50 × 100 ms of real time, until the room is left.
		for (int i = 0; i < 50 && PhotonNetwork.inRoom; i++) Thread.Sleep(100);
		Pause(false);
		// The static flag is restored before the final assertion, so a failed assertion does not
		// leave it set for later facts.
		NetworkLobby.EnableSwitchMasterServer = false;
		Assert.False(PhotonNetwork.inRoom);
	}
}
