/*
 * Drives the game through scripted taps and presses to check room rules: the locked door and time
 * blocks, running out of time, a power-up voiding room 32's achievement, and the last room's
 * ending.
 */
using UnityEngine;
using Xunit;

namespace WinkelBall.Tests {

// The rules a room rests on, played through the player.
public class RoomRulesTests : GameTest {
	/// <summary>
	/// Pages forward number − 1 times from the first level-select page, then starts the level and
	/// presses and releases at 500, 300; returns that transcript.
	/// </summary>
	static string startRoom(int number) {
		play("click PlayRegularButton");
		for (int i = 1; i < number; i++) play("click NextPage");
		return play("click LevelSelectNumberText", "click StartLevelButton", "press 500 300", "release");
	}

	[Fact]
	public void TheDoorStaysLockedWithoutTheKeyAndTimeBlocksAddTenSeconds() {
		startRoom(1);
		string locked = play("hit 19 8");
		Assert.DoesNotContain("Room Complete", locked);
		Assert.Contains("\n110\n", play("hit 10 11"));
	}

	[Fact]
	public void RunningOutOfTimeFailsTheRoom() {
		startRoom(1);
		// Cutting the timer to 2 seconds lets a 2.1 second wait run it out.
		Host.find("Timer").GetComponent<Timer>().secondsLeft = 2;
		Assert.Contains("Room Failed\n", play("wait 2.1"));
		Assert.Equal(0, Globals.getStarsEarnedForLevel(1));
	}

	[Fact]
	public void UsingAPowerUpInRoom32MissesItsAchievement() {
		Random.seed = 5;
		startRoom(32);
		play("hit " + cellOf('.'));
		Assert.True(Globals.powerUpUsed);
		takeKey();
		Assert.Contains("Room Complete", play("hit " + cellOf('!')));
		Assert.False(new AchievementTask("room_32", "", "", "").isComplete());
	}

	[Fact]
	public void TheLastRoomEndsTheGameAndNextGoesBackToTheRooms() {
		Random.seed = 5;
		startRoom(40);
		takeKey();
		Assert.Contains("All Rooms Complete\n", play("hit " + cellOf('!')));
		Globals.currentLevel = 40;
		Host.tap(new GameObject("NextLevel").AddComponent<NextLevel>().gameObject);
		Assert.StartsWith("== levelselect\n", play());
	}
}
}
