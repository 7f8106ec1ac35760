/*
 * Checks persistent storage through the game's own calls: paid status and plain strings, deleting
 * built and downloaded rooms along with their titles, shared IDs and stars, and achievements that
 * are saved and then read back by new objects with the same key.
 */
using System.Collections;
using UnityEngine;
using Xunit;

namespace WinkelBall.Tests {

public class StorageTests : GameTest {
	[Fact]
	public void SecureValuesOnlyMatchThroughIsEqualAndPlainStringsReadBack() {
		PaymentHandler.setPaidFor(PaymentHandler.PAYMENT_ITEM_AD_REMOVE);
		Assert.True(Globals.isPaidFor());
		// Paid status is not kept as the plain text yes, and isEqual rejects a wrong value.
		Assert.NotEqual("yes", PersistentStorage.loadData("full_version", ""));
		Assert.False(PersistentStorage.isEqual("full_version", "no"));

		// Writing plain yes straight into PlayerPrefs does not make the game count as paid.
		PlayerPrefs.SetString("full_version", "yes");
		Assert.False(Globals.isPaidFor());

		// Saved with false, this string reads back unchanged.
		PersistentStorage.saveData("ios_unlock_receipt", "receipt", false);
		Assert.Equal("receipt", PersistentStorage.loadData("ios_unlock_receipt", string.Empty));
		Assert.False(PersistentStorage.isEqual("missing", "yes"));
	}

	[Fact]
	public void DeletingABuiltRoomMovesTheLaterRoomsUp() {
		string room = BuiltRooms.getRoomString(1);
		for (int i = 1; i <= 3; i++) {
			// Each copy swaps spaces for its own digit and gets shared ID 10, 20 or 30, so rooms
			// that move can be told apart.
			BuiltRooms.saveRoomString(i, room.Replace(' ', (char)('0' + i)), "Room " + i);
			BuiltRooms.setSharedRoomID(i, 10 * i);
		}
		Globals.levelType = "built";
		Globals.setStarsEarnedForLevel(3, 4);

		// Room 3 should land in slot 2 with its title, text, shared ID 30 and 4 stars, leaving
		// slot 3 with none.
		BuiltRooms.deleteRoom(2);

		Assert.Equal(2, BuiltRooms.getNumberOfBuiltRooms());
		Assert.Equal("Room 3", BuiltRooms.getRoomTitle(2));
		Assert.Equal(room.Replace(' ', '3'), BuiltRooms.getRoomString(2));
		Assert.Equal(30, BuiltRooms.getSharedRoomID(2));
		Assert.Equal(2, BuiltRooms.getLocalIDForDownloadedRoom(30, false));
		Assert.Equal(4, Globals.getStarsEarnedForLevel(2));
		Assert.Equal(0, Globals.getStarsEarnedForLevel(3));
	}

	[Fact]
	public void DownloadedRoomsAreListedUntilDeleted() {
		string room = BuiltRooms.getRoomString(1, true);
		foreach (int sharedID in new[] { 5, 7 }) {
			int localID = BuiltRooms.getNumberOfBuiltRooms(true) + 1;
			BuiltRooms.saveRoomString(localID, room, "Shared " + sharedID, true);
			BuiltRooms.setSharedRoomID(localID, sharedID, true);
			BuiltRooms.addToDownloadedRoomsList(sharedID);
		}
		Assert.Equal(new ArrayList { 5, 7 }, BuiltRooms.getDownloadedIDs());

		// Deleting local room 1 drops shared ID 5 from the list and moves shared room 7 to local
		// 1.
		BuiltRooms.deleteRoom(1, true);

		Assert.Equal(new ArrayList { 7 }, BuiltRooms.getDownloadedIDs());
		Assert.Equal(1, BuiltRooms.getLocalIDForDownloadedRoom(7, true));
		Assert.Equal(-1, BuiltRooms.getLocalIDForDownloadedRoom(5, true));
	}

	[Fact]
	public void AchievementsAreSavedAndLoadedBack() {
		AchievementIncrement crystals = new AchievementIncrement("crystal_destroy", "id", "Ooh Shiny", "Destroy 100 Crystals", 100f);
		crystals.incrementProgress(99f);
		// 99 + 5 = 104, yet the loaded value is 100, so progress stops at the 100 target.
		crystals.incrementProgress(5f);
		crystals.save(false);
		AchievementTask room6 = new AchievementTask("room_6", "id", "Watch For The Spikes", "Complete room 6");
		room6.incrementProgress(1f);
		room6.save(false);

		AchievementIncrement crystalsLoaded = new AchievementIncrement("crystal_destroy", "id", "Ooh Shiny", "Destroy 100 Crystals", 100f);
		Assert.Equal(100f, crystalsLoaded.currentCompletion);
		Assert.True(crystalsLoaded.isComplete());
		Assert.True(new AchievementTask("room_6", "id", "Watch For The Spikes", "Complete room 6").isComplete());

		crystalsLoaded.reset();
		room6.reset();
		Assert.False(new AchievementIncrement("crystal_destroy", "id", "Ooh Shiny", "Destroy 100 Crystals", 100f).isComplete());
		Assert.False(new AchievementTask("room_6", "id", "Watch For The Spikes", "Complete room 6").isComplete());
	}
}
}
