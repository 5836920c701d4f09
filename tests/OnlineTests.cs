/*
 * Tests the online features against a local test server and in-memory objects. The first two tests
 * download the more-games list and icons into encrypted prefs and the persistent data folder. The
 * rest cover the log-in button, parsing and wording of chat messages, gift and news records with
 * their JSON round trips, and a few ToString formats. Tests that set the static ConfigFile.UserId
 * put it back to an empty string, so later tests see no user.
 */
using System.IO;
using LitJson;
using UnityEngine;
using Xunit;

public class OnlineTests : SceneTest
{
	/// <summary>
	/// Folder the test server serves from, under the test run's base directory; downloaded data and
	/// icons must match its games.json and icons files byte for byte.
	/// </summary>
	static readonly string Site = Path.Combine(System.AppContext.BaseDirectory, "MoreGamesServer", "site");
	/// <summary>
	/// An icon is expected at the title plus .png inside the persistent data folder. A title with
	/// path separators would therefore point outside that folder or into a subfolder, which the
	/// second test checks.
	/// </summary>
	static string Saved(string title) { return Path.Combine(Application.persistentDataPath, title + ".png"); }

	static void Download(MoreGamesServer server)
	{
		// The URL pref is written before Make, so the new downloader can read it as soon as it
		// starts.
		PlayerPrefs.SetString("MoreGamesUrl", server.Url);
		var job = Make<DownloadMoreGames>("MoreGames");
		// The download counts as done when the component is gone, since Unity's bool conversion is
		// false for a destroyed object. Assert.True fails the test if RunUntil gives up within its
		// bound of 1000.
		Assert.True(Host.RunUntil(() => !job, 1000));
	}

	[Fact]
	public void MoreGamesListAndIconsAreCachedOnceFromTheServer()
	{
		using var server = new MoreGamesServer();
		Download(server);
		Assert.Equal(File.ReadAllText(Path.Combine(Site, "games.json")), EncryptedPlayerPrefs.GetString("more_games_data"));
		Assert.Equal(File.ReadAllBytes(Path.Combine(Site, "icons", "1.png")), File.ReadAllBytes(Saved("Red Dunes")));
		Assert.Equal(("3", "1"), (EncryptedPlayerPrefs.GetString("Blue Harbour_w"), EncryptedPlayerPrefs.GetString("Blue Harbour_h")));
		// A title listed by the server can end up with no icon file; Coming Soon is that case.
		Assert.False(File.Exists(Saved("Coming Soon")));
		// The icon is deleted and the download repeated; no new file appears, so icons already
		// handled are not fetched again.
		File.Delete(Saved("Red Dunes"));
		Download(server);
		Assert.False(File.Exists(Saved("Red Dunes")));
	}

	[Fact]
	public void ServerErrorKeepsTheCacheAndTitlesWithPathsWriteNoFile()
	{
		string dir = Directory.CreateTempSubdirectory().FullName;
		// The server is rooted at an empty temp folder, so it has no games.json to serve and the
		// download fails.
		using var server = new MoreGamesServer(dir);
		EncryptedPlayerPrefs.SetString("more_games_data", "old");
		Download(server);
		// A failed download must leave the previously cached list untouched.
		Assert.Equal("old", EncryptedPlayerPrefs.GetString("more_games_data"));
		Directory.CreateDirectory(Path.Combine(dir, "icons"));
		// Every id gets a copy of the same icon, so only the titles differ between the three
		// entries.
		foreach (string id in new[] { "1", "2", "3" })
			File.Copy(Path.Combine(Site, "icons", "2.png"), Path.Combine(dir, "icons", id + ".png"));
		// One title climbs out of the data folder with ../ and one points into a subfolder. Only
		// the plain title may produce a file, and the subfolder title must not get its _w entry
		// either.
		File.WriteAllText(Path.Combine(dir, "games.json"), "{\"data\":[{\"id\":1,\"eng_title\":\"../Outside\"},{\"id\":2,\"eng_title\":\"sub/Inside\"},{\"id\":3,\"eng_title\":\"Plain\"}]}");
		Download(server);
		Assert.False(File.Exists(Saved("../Outside")));
		Assert.False(PlayerPrefs.HasKey("sub/Inside_w"));
		Assert.True(File.Exists(Saved("Plain")));
		Directory.Delete(dir, true);
	}

	[Fact]
	public void LogInHandsOnTheTypedNameAndPasswordAndShowsTheRefusalInRed()
	{
		var gui = Make<GuiManager>("Gui");
		Make<ProfileManager>("Profile");
		// Builds a dynamic label with a UILabel on the same object and sets its TextKey to the
		// given text; these labels serve as the button's name, password and error fields.
		UILabelDynamic Label(string text)
		{
			var label = Make<UILabelDynamic>(text);
			label.gameObject.AddComponent<UILabel>();
			label.TextKey = text;
			return label;
		}
		var button = Make<LogInButton>("LogIn", b => { b.name = Label("driver7"); b.password = Label("s3cret"); b.error = Label("old error"); });
		// NGUI's OnPress passes false on release. A release must not start a log-in, so no message
		// label appears under the GUI manager yet.
		button.SendMessage("OnPress", false);
		Assert.Null(gui.GetComponentInChildren<UILabel>());
		button.SendMessage("OnPress", true);
		// The press hands the TextKeys of the name and password labels to SignIn, which keeps the
		// last pair it received.
		Assert.Equal(("driver7", "s3cret"), (SignIn.LastName, SignIn.LastPassword));
		UILabel shown = gui.GetComponentInChildren<UILabel>();
		// The sign-in is refused here. The refusal appears in red under the GUI manager, and the
		// button's own error label is cleared to an empty key.
		Assert.StartsWith("error in login", shown.text);
		Assert.Equal(Color.red, shown.color);
		Assert.Equal("", button.error.TextKey);
	}

	[Fact]
	public void ChatMessageLoadsItsJsonPayload()
	{
		var chat = new ChatMessageV2();
		// With no data set there is nothing to parse, so the message stays unloaded.
		chat.DoThreadJob();
		Assert.False(chat.IsLoaded);
		// TimeInSeconds lies beyond int range, which is why the assertion expects a long.
		chat.SetData(System.Text.Encoding.UTF8.GetBytes("{\"Type\":1,\"SenderId\":\"5\",\"SenderName\":\"Sam\",\"TimeInSeconds\":1700000000000,\"linesCount\":2,\"ReceiverName\":\"Rex\",\"RoomName\":\"r1\"}"));
		chat.DoThreadJob();
		Assert.True(chat.IsLoaded);
		Assert.Equal(("Sam", "Rex", "r1", 1700000000000L, 2), (chat.SenderName, chat.ReceiverName, chat.RoomName, chat.TimeInSeconds, chat.linesCount));
	}

	/// <summary>
	/// User 5 is the sender and user 9 someone else. Type 1 invitations are worded for the reader:
	/// the sender reads that they invited Rex. User 9 reads "go to garage chat" when joined and
	/// playing, "to play" when joined only, and "please wait" when neither. Type 0 keeps the
	/// message as it was.
	/// </summary>
	[Theory]
	[InlineData("5", 1, true, true, "[ffffff]You invited Rex to play with you.")]
	[InlineData("9", 1, true, true, "[ffffff]Sam invited you ,go to garage chat")]
	[InlineData("9", 1, true, false, "[ffffff]Sam invited you to play")]
	[InlineData("9", 1, false, false, "[ffffff]Sam invited you..please wait")]
	[InlineData("5", 0, true, true, "hi")]
	public void InvitationIsWordedForTheReader(string user, int type, bool joined, bool playing, string expected)
	{
		ConfigFile.UserId = user;
		var chat = new ChatMessageV2 { Type = type, SenderId = "5", SenderName = "Sam", ReceiverName = "Rex", Message = "hi" };
		chat.RefreshJoinMessage(joined, playing);
		// UserId is static and cleared before the assertion, so a failure cannot leave it set for
		// the next test.
		ConfigFile.UserId = "";
		Assert.Equal(expected, chat.Message);
	}

	/// <summary>
	/// Only the part before the first underscore is compared. With user 7_ios, a gift from
	/// 7_android to 9_ios is sent; one from 9_ios to 7_web is received. When both ends start with 7
	/// it is neither, and an empty user matches neither 9 nor 7.
	/// </summary>
	[Theory]
	[InlineData("7_ios", "7_android", "9_ios", false, true)]
	[InlineData("7_ios", "9_ios", "7_web", true, false)]
	[InlineData("7_ios", "7_a", "7_b", false, false)]
	[InlineData("", "9", "7", false, false)]
	public void GiftDirectionComparesTheFirstIdParts(string user, string from, string to, bool received, bool sent)
	{
		ConfigFile.UserId = user;
		var gift = new GiftRequest { from = from, to = to };
		Assert.Equal((received, sent), (gift.isReceived, gift.isSent));
		ConfigFile.UserId = "";
	}

	[Fact]
	public void GiftAndNewsReadTheirTimesAndGoToJson()
	{
		// time is held as a string and timeInLong parses it; an unset time gives 0.
		var gift = new GiftRequest { id = 4, from = "7_a", to = "9_b", time = "1500" };
		Assert.Equal(1500, gift.timeInLong);
		GiftRequest back = JsonMapper.ToObject<GiftRequest>(gift.ToJson());
		Assert.Equal((4, "9_b", 1500L), (back.id, back.to, back.timeInLong));
		Assert.Equal(0, new GiftRequest().timeInLong);
		// IMNews takes its id from createTime, and both of its times parse to longs.
		var news = new IMNews { createTime = "100", updateTime = "200", header = "New car" };
		Assert.Equal(("100", 100L, 200L), (news.id, news.creationTimeInLong(), news.updateTimeInLong()));
		Assert.Equal("New car", JsonMapper.ToObject<IMNews>(news.ToJson()).header);
	}

	/// <summary>
	/// Lets the test set the fields FriendInfo's ToString reads, with no online session.
	/// </summary>
	class Friend : FriendInfo
	{
		public Friend(bool online, string room) { Name = "Ann"; IsOnline = online; Room = room; }
	}

	[Fact]
	public void PlacementFriendAndSocialDescribeThemselves()
	{
		// Placement joins its values with " : ". A friend reads offline when not online, "on
		// master" when online with an empty room, and "playing" when in a room.
		Assert.Equal("Home : Coins : 50", new SupersonicPlacement("Home", "Coins", 50).ToString());
		Assert.Equal("Ann\t is: offline", new Friend(false, "r1").ToString());
		Assert.Equal("Ann\t is: on master", new Friend(true, "").ToString());
		Assert.Equal("Ann\t is: playing", new Friend(true, "r1").ToString());
		// A fresh engine starts with DDSocial unauthenticated.
		Assert.False(DDSocial.authenticated);
	}
}
