/*
 * Generates 30 practice rooms for each custom-mode switch: with spikes off, no spike character may
 * appear anywhere, and with all breakable, no 'O' or spike character may appear outside the edge
 * rows and columns.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace WinkelBall.Tests {

public class LevelTests : GameTest {
	const string spikes = "RLUDSAMCZ12345678";

	string[] generate() {
		Level level = new GameObject("LevelSetup").AddComponent<Level>();
		// A fixed seed gives the same 30 rooms on every run.
		Random.seed = 7;
		return Enumerable.Range(0, 30).Select(i => level.generateRandomLevel()).ToArray();
	}

	/// <summary>
	/// Keeps rows 2 to 13 of the 21-character rows, minus each row's first and last character; row
	/// 2, for example, gives indexes 43 to 61.
	/// </summary>
	static string interior(string room) {
		return string.Concat(Enumerable.Range(2, 12).Select(row => room.Substring(row * 21 + 1, 19)));
	}

	[Fact]
	public void PracticeRoomsHaveNoSpikesWhenSpikesAreOff() {
		Globals.customMode = true;
		CustomModeConfig.setOn("hasSpikes", false);
		foreach (string room in generate()) {
			Assert.Equal(336, room.Length);
			Assert.DoesNotContain(room, c => spikes.Contains(c));
		}
	}

	[Fact]
	public void PracticeRoomsHaveNothingUnbreakableInsideWhenAllBreakable() {
		Globals.customMode = true;
		CustomModeConfig.setOn("isAllBreakable", true);
		Assert.True(CustomModeConfig.isOn("isAllBreakable"));
		foreach (string room in generate()) {
			Assert.DoesNotContain(interior(room), c => c == 'O' || spikes.Contains(c));
		}
	}
}
}
