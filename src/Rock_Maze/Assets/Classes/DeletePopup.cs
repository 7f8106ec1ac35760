/*
 * When shown, puts the title of the room queued for deletion into the popup's text child.
 */
using UnityEngine;

public class DeletePopup : PopupHide {
	
	override protected void performPopupAction (bool show) {
		if (show) {
			Transform roomTrans = transform.FindChild("DeletePopupRoomName");
			GUIText statusGui = roomTrans.GetComponent<GUIText>();
			
			// Only the "shared" level type looks up shared room titles.
			bool isShared = false;
			if (Globals.levelType == "shared") {
				isShared = true;
			}
			statusGui.text = BuiltRooms.getRoomTitle(BuilderGlobals.currentlyDeletingRoom, isShared);
		}
    }

}
