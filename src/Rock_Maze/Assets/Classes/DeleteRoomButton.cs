/*
 * Records the room being deleted for undo, deletes it from built or shared rooms, hides the delete
 * popup and reloads room selection.
 */
using UnityEngine;

public class DeleteRoomButton : PopupDismisser {
	
	public void OnMouseUp() {
		//option to undo
		BuilderGlobals.lastRoomDeleted = BuilderGlobals.currentlyDeletingRoom;
		
		bool isShared = false;
		if (Globals.levelType == "shared") {
			isShared = true;
		}
		BuiltRooms.deleteRoom(BuilderGlobals.currentlyDeletingRoom, isShared);
		callSetPopup(false, "delete");
		Application.LoadLevel("build_room_selection");
	}

}
