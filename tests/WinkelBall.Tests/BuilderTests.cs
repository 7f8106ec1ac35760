/*
 * Tests room building through the player. paint turns room cells into mouse presses and ends with
 * a single release. One test builds, names and saves a room within the block limits. The other
 * lists, plays, edits and deletes saved rooms.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace WinkelBall.Tests {

public class BuilderTests : GameTest {
	// drags over room cells (x, y) with the mouse held
	static string paint(params int[] cells) {
		// Each (x, y) pair becomes a press at the centre of that cell on a 1024 by 768 screen,
		// with 21 columns and 48-pixel rows counted down from the top. For example, cell (3, 3)
		// gives x = 1024/21*3.5, about 170.7, and y = 768-48*3.5 = 600.
		string[] presses = Enumerable.Range(0, cells.Length / 2)
			.Select(i => "press " + (1024f / 21 * (cells[2 * i] + 0.5f)) + " " + (768 - 48 * (cells[2 * i + 1] + 0.5f))).ToArray();
		return play(presses.Concat(new[] { "release" }).ToArray());
	}

	[Fact]
	public void BuildWithinTheLimitsNameSaveAndPlay() {
		play("click LoadBuildButton", "click NewRoom", "click Blocks/key", "wait 0.2");
		paint(3, 3);
		paint(4, 3);
		play("click BlockPopupShow", "click Blocks/star", "wait 0.2");
		paint(2, 5, 3, 5, 4, 5, 5, 5, 6, 5, 7, 5);
		// at the star limit a wall cell still cycles its options, and the key refused there keeps its count
		paint(0, 7, 3, 3);
		Assert.Equal('R', room()[7][0]);
		Assert.Contains("Not Available", play("click BlockPopupShow", "click Blocks/key"));
		play("click Blocks/mud_block", "wait 0.2");
		paint(2, 8, 3, 8);
		Assert.Equal("O  K                O", room()[3]);
		Assert.Equal("O *****             O", room()[5]);
		string level = play("click NextTitle", "click SaveBuiltRoom");
		Assert.StartsWith("== level\n", level);
		Assert.Contains("Mud Bath\n", level);
		Assert.Equal("Mud Bath", BuiltRooms.getRoomTitle(1));
		string saved = BuiltRooms.getRoomString(1);
		Assert.Equal(1, saved.Count(c => c == 'K'));
		Assert.Equal(5, saved.Count(c => c == '*'));
		Assert.Equal("O ##                O", saved.Substring(7 * 21, 21));
		Assert.Equal(saved.Substring(7 * 21, 21), room()[8].Replace('!', ' ').Replace('?', ' ')); // the room adds its missing entry and exit at random
	}

	[Fact]
	public void MyRoomsListPlayEditAndDelete() {
		string blank = BuiltRooms.getRoomString(1);
		string[] titles = { "Boulder Dash", "Mud Bath", "Spike Alley" };
		// The three rooms are copies of the first saved room that differ only at character 30,
		// which holds #, B or X according to the index.
		for (int i = 0; i < 3; i++) BuiltRooms.saveRoomString(i + 1, blank.Remove(30, 1).Insert(30, "" + "#BX"[i]), titles[i]);
		Globals.levelType = "built";
		// Room 2 is marked with three stars, and the list shows this on its second page as Mud
		// Bath.
		Globals.setStarsEarnedForLevel(2, 3);

		Assert.Contains("Boulder Dash\n[0 stars]\n", play("click LoadBuildButton"));
		Assert.Contains("Mud Bath\n[3 stars]\n", play("click NextPage"));
		string played = play("click PlayText");
		Assert.StartsWith("== level\n", played);
		Assert.Contains("Mud Bath\n", played);
		Assert.Contains("Mud Bath\n", play("click StartLevelButton", "click Pause", "click LevelSelectMenuButton"));
		string edit = play("click EditText");
		Assert.StartsWith("== builder\n", edit);
		Assert.Equal("O        B          O", room()[2]);
		play("click LevelSelectMenuButton", "click DeleteIcon");
		Assert.Contains("Delete this room?\nMud Bath\n", Player.screen());
		play("click DeleteRoomButton");
		Assert.Equal(2, BuiltRooms.getNumberOfBuiltRooms());
		Assert.Equal("Spike Alley", BuiltRooms.getRoomTitle(2));
		Assert.Contains("Spike Alley\n", Player.screen());
	}
}
}
