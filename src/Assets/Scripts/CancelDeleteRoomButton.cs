/*
 * Cancel button for the delete popup: it clears the pending room to -1 and closes the popup.
 */
using UnityEngine;

public class CancelDeleteRoomButton : PopupDismisser {

	public void OnMouseUp() {
		BuilderGlobals.currentlyDeletingRoom = -1;
		callSetPopup(false, "delete");
	}
}
