/*
 * Stores rooms in PersistentStorage under a prefix chosen by the shared flag. The layout string
 * goes under prefix+N, and the title, shared ID and stars go under prefix plus "title_",
 * "shared_id_" or "stars_" plus N. Room numbers start at 1 and must stay contiguous, because
 * counting stops at the first missing number, and deleteRoom keeps that true by shifting later
 * rooms down. A separate comma-separated list holds the shared IDs of downloaded rooms.
 */
using UnityEngine;
using System.Collections;

//This is a class that is responsible for dealing with levels the player has built
public static class BuiltRooms {
	
	//so we can change the format
	public static string builtRoomsPrefix = "built_room_";
	
	public static string sharedRoomsPrefix = "shared_room_";
	
	public static string getRoomPrefix(bool shared=false) {
		if ( shared ) {
			return sharedRoomsPrefix;
		}
		else {
			return builtRoomsPrefix;
		}
	}
	
	//returns the number of built rooms
	public static int getNumberOfBuiltRooms(bool shared=false) {
		int roomNum = 1;
		// Counts up to the first gap: with rooms 1, 2 and 4 stored, it returns 2.
		while ( PersistentStorage.keyExists(getRoomPrefix(shared) + roomNum) ) {
			roomNum++;
		}
		
		return roomNum - 1;
	}
	
	public static string getRoomString(int roomNum, bool shared=false) {
		if ( PersistentStorage.keyExists(getRoomPrefix(shared) + roomNum) ) {
			string roomString = PersistentStorage.loadData(getRoomPrefix(shared) + roomNum, "");
			// Only a stored string of exactly 294 characters is accepted; missing data or any
			// other length gets the fixed layout below.
			if ( roomString.Length == 294 ) {
				return roomString;
			}
		}
		
		//return default blank string
		return "OOOOOOOOOOOOOOOOOOOOOO                   OO                   OO                   OO                   OO                   OO                   OO                   OO                   OO                   OO                   OO                   OO                   OOOOOOOOOOOOOOOOOOOOOO";
	}
	
	public static string getRoomTitle(int roomNum, bool shared=false) {
		return PersistentStorage.loadData(getRoomPrefix(shared) + "title_" + roomNum, "");
	}
	
	public static void saveRoomString(int roomNum, string roomString, string title, bool shared=false) {
		PersistentStorage.saveData(getRoomPrefix(shared) + roomNum, roomString, false);
		PersistentStorage.saveData(getRoomPrefix(shared) + "title_" + roomNum, title, false);
	}
	
	public static int getSharedRoomID(int roomNum, bool shared=false) {
		// Returns 0 when no shared ID is stored.
		return PersistentStorage.loadData(getRoomPrefix(shared) + "shared_id_" + roomNum, 0);
	}
	
	public static void setSharedRoomID(int roomNum, int sharedID, bool shared=false) {
		PersistentStorage.saveData(getRoomPrefix(shared) + "shared_id_" + roomNum, sharedID);
	}
	
	public static int getLocalIDForDownloadedRoom(int sharedID, bool shared=false) {
		int numBuiltRooms = getNumberOfBuiltRooms(shared);
		int thisSharedID = -1;
		// A linear scan returns the first local room number whose shared ID matches, or -1 if none
		// does.
		for ( int i = 1; i <= numBuiltRooms; i++ ) {
			thisSharedID = getSharedRoomID(i, shared);
			if ( thisSharedID == sharedID ) {
				return i;
			}
		}
		
		//return invalid
		return -1;
	}
	
	public static void deleteRoom(int roomNum, bool shared=false) {
		// Read before shifting, because this room's keys are overwritten by the next room.
		int deletedSharedID = getSharedRoomID(roomNum, shared);
		roomNum++;
		// Copies each later room one slot down: deleting room 2 of 4 moves 3 into 2 and 4 into 3,
		// then clears slot 4.
		while ( PersistentStorage.keyExists(getRoomPrefix(shared) + roomNum) ) {
			saveRoomString(roomNum - 1, getRoomString(roomNum, shared), getRoomTitle(roomNum, shared), shared);
			setSharedRoomID(roomNum - 1, getSharedRoomID(roomNum, shared), shared);
			PersistentStorage.saveData(getRoomPrefix(shared) + "stars_" + (roomNum - 1), PersistentStorage.loadData(getRoomPrefix(shared) + "stars_" + roomNum, 0));
			
			roomNum++;
		}
		
		// roomNum is now the last occupied number, whose keys are a leftover duplicate, or the
		// deleted room itself when it was the last one.
		roomNum--;
		
		PersistentStorage.delete(getRoomPrefix(shared) + roomNum);
		PersistentStorage.delete(getRoomPrefix(shared) + "title_" + roomNum);
		PersistentStorage.delete(getRoomPrefix(shared) + "shared_id_" + roomNum);
		PersistentStorage.delete(getRoomPrefix(shared) + "stars_" + roomNum);
		
		if ( shared ) {
			removeFromDownloadedRoomsList(deletedSharedID);
		}
	}
	
	public static void addToDownloadedRoomsList(int sharedID) {
		string downloadedRoomIDs = PersistentStorage.loadData("downloaded_room_ids", "");
		// Each ID is appended with a trailing comma, and duplicates are not checked.
		downloadedRoomIDs = downloadedRoomIDs + sharedID + ",";
		PersistentStorage.saveData("downloaded_room_ids", downloadedRoomIDs, false);
	}
	
	public static void removeFromDownloadedRoomsList(int sharedID) {
		ArrayList downloadedIDs = getDownloadedIDs();
		string newDownloadedRoomIDs = "";
		for ( int i = 0; i < downloadedIDs.Count; i++ ) {
			int thisID = (int)downloadedIDs[i];
			// Drops every occurrence of the ID, not just the first.
			if ( thisID != sharedID ) {
				newDownloadedRoomIDs = newDownloadedRoomIDs + downloadedIDs[i] + ",";
			}
		}
		
		PersistentStorage.saveData("downloaded_room_ids", newDownloadedRoomIDs, false);
	}
	
	public static ArrayList getDownloadedIDs() {
		string downloadedRoomIDs = PersistentStorage.loadData("downloaded_room_ids", "");
		
		string[] split = downloadedRoomIDs.Split(',');
		ArrayList returnList = new ArrayList();
		
		int tmpID = 0;
		
		for ( int i = 0; i < split.Length; i++ ) {
			tmpID = 0;
			// Empty pieces, such as the one after the trailing comma, and unparsable pieces stay 0
			// and are dropped, so ID 0 never appears in the list.
			int.TryParse(split[i], out tmpID);
			
			if ( tmpID != 0 ) {
				returnList.Add(tmpID);
			}
		}
		
		return returnList;
	}
	
	//this function deletes all of our built rooms, wish it was less destructive
	public static void deleteAll(bool shared) {
		int numRooms = getNumberOfBuiltRooms(shared);
		for ( int i = 1; i <= numRooms; i++ ) {
			// Always deletes room 1, because each deletion shifts the remaining rooms down.
			deleteRoom(1, shared);
		}
	}
}
