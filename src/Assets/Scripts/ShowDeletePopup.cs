/*
 * On click, records roomToDelete as the pending deletion and shows the delete popup.
 */
using UnityEngine;

public class ShowDeletePopup : PopupDismisser {
	
	public int roomToDelete;
	
	public void OnMouseUp() {
		BuilderGlobals.currentlyDeletingRoom = roomToDelete;
		callSetPopup(true, "delete");
	}
}
