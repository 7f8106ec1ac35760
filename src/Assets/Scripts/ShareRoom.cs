/*
 * On click, records roomToShare as the room being shared and shows the share popup.
 */
using UnityEngine;

public class ShareRoom : PopupDismisser {
	
	public int roomToShare = 1;
	
	public void OnMouseUp() {
		BuilderGlobals.currentlySharingRoom = roomToShare;
		callSetPopup(true, "share");
	}
}
