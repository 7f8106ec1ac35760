/*
 * Cancel button for the rating popup: it clears the pending room to -1 and closes the popup.
 */
using UnityEngine;

public class CancelRateRoomButton : PopupDismisser {

	public void OnMouseUp() {
		BuilderGlobals.currentlyRatingRoom = -1;
		callSetPopup(false, "rating");
	}
}
