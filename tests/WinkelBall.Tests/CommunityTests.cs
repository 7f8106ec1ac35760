/*
 * Checks sharing, browsing, downloading, rating, restoring and the more-games list against a
 * RoomServer. The tests call the server directly through get and post to set up rooms, or to read
 * back what the game sent. Each test gets its own server, which Dispose stops.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

namespace WinkelBall.Tests {

// The community jobs, with the room server stand-in started on a free loopback port.
public class CommunityTests : GameTest {
	readonly RoomServer server;
	readonly HttpClient http = new HttpClient();

	public CommunityTests() {
		// Port 0 lets the system pick a free port. The listener is stopped at once so the room
		// server can bind that port.
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		int port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		server = new RoomServer(port);
		server.start();
		Player.start(server.url);
	}

	/// <summary>
	/// Closing the listener makes its waiting GetContext throw, which ends the server's thread
	/// before the shared reset.
	/// </summary>
	public override void Dispose() {
		server.stop();
		base.Dispose();
	}

	/// <summary>
	/// Built room 0 serves as the blank room, which the tests fill by replacing every space with
	/// one block character.
	/// </summary>
	static string blank { get { return BuiltRooms.getRoomString(0); } }

	string get(string path) { return http.GetStringAsync(server.url + path).Result; }

	string post(string path, params string[] fields) {
		// Fields come in name, value pairs. An odd trailing name is dropped because the count is
		// halved with integer division.
		FormUrlEncodedContent form = new FormUrlEncodedContent(Enumerable.Range(0, fields.Length / 2).Select(i => new KeyValuePair<string, string>(fields[2 * i], fields[2 * i + 1])));
		return http.PostAsync(server.url + path, form).Result.Content.ReadAsStringAsync().Result;
	}

	string shareRoom(string title, char block, string owner = "someone") {
		// Id 0 matches no room on the server, so each call adds a new room with the next id, 1 for
		// the first, and returns that id.
		return post("/api/set_room", "id", "0", "title", title, "room", blank.Replace(' ', block), "owner", owner);
	}

	[Fact]
	public void ShareFromTheBuilderAndTheRoomListWithItsLinks() {
		BuiltRooms.saveRoomString(1, blank.Replace(' ', '#'), "Mud Bath");
		play("click LoadBuildButton", "click EditText", "click ShareButton");
		Assert.Equal(blank.Replace(' ', '#'), get("/api/get_room_preview?id=1"));
		Assert.Equal(1, BuiltRooms.getSharedRoomID(1));
		// A new AchievementIncrement for share_rooms reads a completion of 1 out of 20 after this
		// one share.
		Assert.Equal(1f, new AchievementIncrement("share_rooms", "", "", "", 20f).currentCompletion);
		Assert.Contains("Update Share\n", play("click LevelSelectMenuButton", "click EditText"));
		string list = play("click LevelSelectMenuButton", "click ShareText", "click Facebook");
		Assert.Contains("Shared\n", list);
		Assert.Contains("Facebook post: http://game-rooms.example/room/1 Winkel Ball Room: MUD BATH", Host.log);
		play("click Twitter");
		Assert.Contains(Host.log, l => l.StartsWith("Share intent:") && l.EndsWith(server.url + "/room/1"));
		play("click WinkelBallShare");
		// The list holds a single entry with rating 0, so sharing again from the room list did not
		// add a second room on the server.
		Assert.Equal("1|Mud Bath|0", get("/api/get_rooms/recently_created"));
	}

	[Fact]
	public void TopListsSearchRandomAndDownloadToPlay() {
		shareRoom("Boulder Dash", 'B');
		shareRoom("Mud Bath", '#');
		get("/api/get_room?id=2");
		string top = play("click LoadCommunityOptionsButton", "click LoadTopRoomsButton");
		Assert.Contains("Top Rated\n", top);
		Assert.Contains("Boulder Dash\n[0 stars]\nDownload And Play\n", top);
		Assert.Contains("|OBBBBBBBBBBBBBBBBBBBO|", top);
		Assert.Contains("Most Downloaded\n", play("click ChangeTopResult"));
		Assert.Contains("Mud Bath\n", Player.screen());
		// a swipe over an empty search result, then a search that finds a room
		play("click MainMenuButton", "click LoadSearchRoomsButton", "type zzz", "click SearchRoomsButton", "press 900 400", "press 100 400", "release");
		string found = play("type dash", "click SearchRoomsButton");
		Assert.Contains("Boulder Dash\n", found);
		Assert.Contains("Got Room List\n", play("click RandomRoomsButton"));
		string level = play("click MainMenuButton", "click LoadTopRoomsButton", "click PlayText");
		Assert.StartsWith("== level\n", level);
		Assert.Contains("Boulder Dash\n", level);
		Assert.Equal("Boulder Dash", BuiltRooms.getRoomTitle(1, true));
		// Playing it stores the room as downloaded room 1 and records server id 1 as downloaded.
		Assert.Equal(new System.Collections.ArrayList { 1 }, BuiltRooms.getDownloadedIDs());
		Assert.Contains("Downloaded\n", play("click StartLevelButton", "click Pause", "click MainMenuButton", "click LoadCommunityOptionsButton", "click LoadTopRoomsButton"));
	}

	[Fact]
	public void RateUpdateMySharesRestoreAndLinks() {
		shareRoom("Boulder Dash", 'B');
		Assert.DoesNotContain("Updating...", play("click LoadCommunityOptionsButton", "click LoadMyDownloadsButton", "click UpdateDownloadedRooms"));
		// Opening the game's link downloads room 1 and shows it, making one downloaded room.
		play("click MainMenuButton", "click MainMenuButton", "open winkelball://download_room?id=1");
		Assert.Contains("Boulder Dash\n", Player.screen());
		Assert.Equal(1, BuiltRooms.getNumberOfBuiltRooms(true));
		play("click StartLevelButton", "click Pause", "click LevelSelectMenuButton", "click RateText", "click Star4", "click RateRoomButton");
		// A single user's rating of 4 makes the average, and so the listed rating, 4.
		Assert.Equal("1|Boulder Dash|4", get("/api/get_rooms/top_rated"));
		// Posting with id 1 overwrites that room on the server. The update then copies the new
		// string into downloaded room 1.
		post("/api/set_room", "id", "1", "title", "Boulder Dash", "room", blank.Replace(' ', 'X'), "owner", "someone");
		play("click UpdateDownloadedRooms");
		Assert.Equal(blank.Replace(' ', 'X'), BuiltRooms.getRoomString(1, true));

		BuiltRooms.saveRoomString(1, blank.Replace(' ', '#'), "Mud Bath");
		play("click MainMenuButton", "click MainMenuButton", "click LoadBuildButton", "click ShareText", "click WinkelBallShare");
		get("/api/get_room?id=2");
		Assert.Contains("Mud Bath\nDownloads 1\n", play("click MainMenuButton", "click LoadCommunityOptionsButton", "click LoadMySharedRoomsButton"));
		// After the local room is deleted, restore rebuilds it from the owner's shares, with share
		// id 2 and the same room string.
		BuiltRooms.deleteRoom(1);
		Assert.Contains("Mud Bath\n", play("click RestoreRoomsButton"));
		Assert.Equal(2, BuiltRooms.getSharedRoomID(1));
		Assert.Equal(blank.Replace(' ', '#'), BuiltRooms.getRoomString(1));

		// a link to a room that the server answers without its string
		post("/api/set_room", "id", "0", "title", "Empty", "room", "", "owner", "someone");
		play("click MainMenuButton", "click MainMenuButton", "open winkelball://download_room?id=3");
		Assert.DoesNotContain(Host.log, l => l.StartsWith("Exception"));
	}

	[Fact]
	public void MoreGamesArePagedAndDownloadOpensTheGame() {
		// The more-games list comes from the server's game_ads answer, which is read from
		// games.json, and the second page holds Brick Breaker.
		Assert.Contains("Rock Maze\n", play("click MoreGamesButton"));
		Assert.Contains("Brick Breaker\n", play("click NextPage"));
		play("click Download");
		Assert.Equal("https://store.example/brick.breaker", Application.lastOpenedURL);
		Assert.DoesNotContain("Winkel Ball", Player.screen());
	}

	[Fact]
	public void AServerThatIsDownShowsTheFailure() {
		// With the server stopped, both the room list and the share show their failure, and room 1
		// keeps share id 0.
		server.stop();
		Assert.Contains("Failed to get Rooms\n", play("click LoadCommunityOptionsButton", "click LoadTopRoomsButton"));
		Assert.Contains("Sharing failed\n", play("click MainMenuButton", "click MainMenuButton", "click LoadBuildButton", "click NewRoom", "click ShareButton"));
		Assert.Equal(0, BuiltRooms.getSharedRoomID(1));
	}
}
}
