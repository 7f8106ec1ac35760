/*
 * Every test drives the game only with Player commands and the screen text it returns, and some
 * also read Globals or Host afterwards. startRoomOne and winRoomOne are command lists shared by
 * several tests: the first opens and starts room 1, the second wins it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace WinkelBall.Tests {

// One test a job, through the player's scenes as a person plays them.
public class JobTests : GameTest {
	/// <summary>
	/// The final press and release launch the ball once the room has started.
	/// </summary>
	static readonly string[] startRoomOne = { "click PlayRegularButton", "click LevelSelectNumberText", "click StartLevelButton", "press 500 300", "release" };
	/// <summary>
	/// The three hits that win room 1 with one star, as the room one test asserts.
	/// </summary>
	static readonly string[] winRoomOne = { "hit 10 8", "hit 10 3", "hit 19 8" };

	[Fact]
	public void MainMenuDrawsLaunchesTogglesAndLoadsEachScene() {
		string menu = play();
		Assert.Contains("[Sound On]", menu);
		Assert.True(Globals.ballActive);
		Assert.Contains(Host.live, o => o.name == "boulder(Clone)(Clone)");
		Assert.Contains("[Sound Off]", play("click SoundToggle"));
		Assert.Equal(0f, AudioListener.volume);
		string[][] buttons = {
			new[] { "PlayRegularButton", "levelselect" }, new[] { "PlayEndlessButton", "endless" }, new[] { "LoadCustomSetupButton", "custom_setup" },
			new[] { "LoadBuildButton", "build_room_selection" }, new[] { "LoadCommunityOptionsButton", "community_selection" },
			new[] { "AchievementsLoadButton", "achievements" }, new[] { "MoreGamesButton", "more_games" },
		};
		// Each button starts again from a fresh player on the main menu, so every click loads its
		// scene from there.
		foreach (string[] button in buttons) {
			Player.start("http://127.0.0.1:1");
			Assert.StartsWith("== " + button[1] + "\n", play("click " + button[0]));
		}
		Player.start("http://127.0.0.1:1");
		// Player.run returns false for the quit button, and the host records that a quit was
		// requested.
		Assert.False(Player.run("click QuitApplicationButton"));
		Assert.True(Host.quitRequested);
	}

	[Fact]
	public void RoomsArePagedWithStarsAndPreviewAndTappingLoadsTheRoom() {
		string first = play("click PlayRegularButton");
		Assert.Contains("Room 1\n[0 stars]\n", first);
		Assert.Contains("|O        #K#        O|", first);
		Assert.Contains("Room 2\n", play("click NextPage"));
		Assert.Contains("Room 3\n", play("press 900 400", "press 100 400", "release"));
		Assert.Contains("Room 2\n", play("click PreviousPage"));
		string level = play("click LevelSelectNumberText");
		Assert.StartsWith("== level\n", level);
		Assert.Contains("Room 2\n", level);
	}

	[Fact]
	public void RoomOneIsBuiltFromItsStringAndWonByKeyAndDoor() {
		// The help text shows after the first two steps and is gone once the room starts.
		Assert.Contains("[Help 1]\n", play(startRoomOne.Take(2).ToArray()));
		Assert.DoesNotContain("[Help 1]\n", play(startRoomOne.Skip(2).ToArray()));
		string roomOne = new GameObject().AddComponent<Level>().getLevel(1);
		// Room one's string is read as 16 rows of 21 characters, and the screen shows exactly
		// those rows.
		Assert.Equal(Enumerable.Range(0, 16).Select(y => roomOne.Substring(y * 21, 21)), room());
		string won = play(winRoomOne);
		Assert.Contains("Room Complete: 1 Stars", won);
		Assert.Equal(1, Globals.getStarsEarnedForLevel(1));
	}

	[Fact]
	public void PauseStopsTimeAndTheMenusLoadTheirScenes() {
		play(startRoomOne);
		// The counter reads 98 after two seconds of play. It stays at 98 through three paused
		// seconds and reads 97 one second after resuming.
		Assert.Contains("\n98\n", play("wait 2"));
		Assert.Contains("Paused\nResume", play("click Pause", "wait 3"));
		Assert.Contains("\n98\n", Player.screen());
		Assert.Contains("\n97\n", play("click ResumeButton", "wait 1"));
		Assert.StartsWith("== levelselect\n", play("click Pause", "click LevelSelectMenuButton"));
		play("click LevelSelectNumberText", "click StartLevelButton", "press 500 300", "release");
		// This plays room 1 again; NextLevel after the win shows room 2.
		Assert.Contains("Room 2\n", play(winRoomOne.Concat(new[] { "click NextLevel" }).ToArray()));
		Assert.Contains("Start\n", play("click StartLevelButton", "click Pause", "click Restart"));
		Assert.StartsWith("== mainmenu\n", play("click StartLevelButton", "click Pause", "click MainMenuButton"));
	}

	[Fact]
	public void EndlessDoorBuildsTheNextRoomAndLosingKeepsTheHighScore() {
		// A fixed seed makes the endless room repeatable, so the key, exit and spike cells found
		// below are the same on every run.
		Random.seed = 3;
		play("click PlayEndlessButton", "click StartLevelButton", "press 500 300", "release");
		takeKey();
		string next = play("hit " + cellOf('!'));
		Assert.Contains("Endless Room 2\n", next);
		Assert.DoesNotContain("Game Over", next);
		string spike = cellOf(room().SelectMany(r => r).First(c => "UDLR".Contains(c)));
		// The game ends on the third spike hit, with a wait and a relaunch after each of the first
		// two.
		play("hit " + spike, "wait 1.1", "press 500 300", "release", "hit " + spike, "wait 1.1", "press 500 300", "release", "hit " + spike);
		string over = play("wait 0.1");
		int score = Globals.getHighScore();
		Assert.True(score > 0);
		Assert.Contains("Game Over\n", over);
		Assert.Contains("Score: " + score + "\nHigh Score: " + score + "\n", over);
	}

	[Fact]
	public void PracticeOptionsAreLockedByAchievementsAndHonouredByTheRoom() {
		string setup = play("click LoadCustomSetupButton");
		Assert.Contains("Spikes\n[on]\n", setup);
		Assert.Contains("All Spikes\n[off]\n", play("click allSpikes"));
		Assert.Contains("Time And Lives\n[off]\n", play("click hasSpikes", "click hasTimeAndLives"));
		Assert.Contains("Spikes\n[off]\n", Player.screen());
		string practice = play("click PlayButton", "click PlayCustomButton", "click StartLevelButton");
		Assert.Contains("Practice Room 1\n", practice);
		Assert.DoesNotContain("\n100\n", practice);
		// None of these block characters appear in any row of the practice room.
		Assert.All(room(), row => Assert.DoesNotContain(row, c => "UDLRASZC12345678M".Contains(c)));
	}

	[Fact]
	public void AchievementsCountPlaySaveListAndReset() {
		play(startRoomOne);
		play(winRoomOne);
		string list = play("click MainMenuButton", "click AchievementsLoadButton");
		// Winning room 1 counts 2 blocks toward Mass Destruction, and the first page lists 5
		// achievements.
		Assert.Contains("Mass Destruction\nDestroy 5000 blocks\n2/5000 Complete\n", list);
		Assert.Equal(5, list.Split('\n').Count(l => l.EndsWith(" Complete")));
		Assert.Contains("One Star Wonder\n", play("click NextPage"));
		Assert.Contains("0/5000 Complete\n", play("click AchievementReset"));
	}

	[Fact]
	public void GameCenterProgressIsCountedInTheAchievementsSteps() {
		// A submission of 50 on share_rooms, made before the menu loads on the iPhone platform,
		// reads as 10 of the 20 steps.
		GameCenterManager.submitAchievement(50f, "share_rooms", false);
		try {
			Scenes.register();
			Application.platform = RuntimePlatform.IPhonePlayer;
			Application.LoadLevel("mainmenu");
			Host.frame();
			Host.frame();
			string list = play("wait 0.1", "click AchievementsLoadButton", "click NextPage", "click NextPage", "click NextPage", "click NextPage");
			Assert.Contains("Oversharer\nShare 20 rooms that you built\n10/20 Complete\n", list);
		}
		finally {
			// Cleared in finally so the submission does not stay in the static achievements if an
			// assert fails.
			GameCenterManager.achievements.Clear();
		}
	}

	[Fact]
	public void RemoveAdsAnswersUnpaidAndTheInterstitialComesEveryOtherRoom() {
		play("click RemoveAdsButton");
		Assert.Contains("Message: Product Purchase Failed: 1 User canceled.", Host.log);
		Assert.Contains("Remove Ads\n", Player.screen());
		play("click PlayRegularButton", "click LevelSelectNumberText");
		for (int i = 0; i < 4; i++) play("click StartLevelButton", "click Pause", "click Restart");
		// Four restarts request the interstitial twice, once every other room.
		Assert.Equal(2, Host.log.Count(l => l == "Ad: interstitial requested"));
		PaymentHandler.setPaidFor(PaymentHandler.PAYMENT_ITEM_AD_REMOVE);
		for (int i = 0; i < 4; i++) play("click StartLevelButton", "click Pause", "click Restart");
		// After the payment is set, four more restarts add no requests, so the count stays 2.
		Assert.Equal(2, Host.log.Count(l => l == "Ad: interstitial requested"));
		Assert.DoesNotContain("Remove Ads\n", play("click Pause", "click MainMenuButton"));
	}

	[Fact]
	public void ProgressSurvivesARestart() {
		play(startRoomOne);
		play(winRoomOne);
		// newRun resets static state but keeps saved data, so the star and the achievement
		// progress are read back from storage.
		newRun();
		Assert.Contains("Room 1\n[1 stars]\n", play("click PlayRegularButton"));
		Assert.Contains("2/5000 Complete", play("click MainMenuButton", "click AchievementsLoadButton"));
	}
}
}
