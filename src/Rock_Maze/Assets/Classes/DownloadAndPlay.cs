/*
 * When clicked, raises downloadRoom with this button's shared room ID. loadRoom takes the reply,
 * and if it holds a room whose details match that ID, it saves the room as a new built room and
 * loads the level scene to play it.
 */
using UnityEngine;

public class DownloadAndPlay : MonoBehaviour {
    
	public static event downloadRoomHandler downloadRoom;
	public delegate void downloadRoomHandler(int sharedID, DownloadAndPlay downloadAndPlay);
	
	public int sharedRoomID;
	
	public void OnMouseUp () {
		if (downloadRoom != null) {
			downloadRoom(sharedRoomID, this);
		}
	}
	
	public void loadRoom (string shareType, string result) {
		bool worked = false;
		int newID = -1;
		// The first 294 characters are the room layout and the rest must split into exactly three
		// '|' parts, id, title and count; a "false" reply or a shorter one does nothing.
		if (shareType == "room" && result != "false" && result.Length >= 294) {
			string roomString = result.Substring(0, 294);
			string roomDetailString = result.Substring(294);
			
			int id = -1;
			string title = string.Empty;
			int downloadedCount = 0;
			
			string[] roomDetails = roomDetailString.Split('|');
			if (roomDetails.Length == 3) {
				int.TryParse(roomDetails[0], out id);
				// A reply for a different room ID returns without saving or loading anything.
				if (id != sharedRoomID) {
					return;
				} else {
					title = roomDetails[1];
					int.TryParse(roomDetails[2], out downloadedCount);
					
					worked = true;
					
					// The new slot is one past the current count, so 3 saved rooms gives ID 4.
					newID = BuiltRooms.getNumberOfBuiltRooms(true) + 1;
					BuiltRooms.saveRoomString(newID, roomString, title, true);
					BuiltRooms.setSharedRoomID (newID, sharedRoomID, true);
					BuiltRooms.addToDownloadedRoomsList(id);
				}
			}
			
			if (worked) {
				
				Globals.currentLevel = newID;
        		Globals.levelType = "shared";
        		Time.timeScale = 1;
                Globals.endlessMode = false;
				Globals.customMode = false;
        		Application.LoadLevel("level");
			}
		}
	}

}
