/*
 * Clicking selects this room for rating and shows the rating popup.
 */
using UnityEngine;

public class RateRoom : PopupDismisser {
	
	public int roomToRate = 1;
	
	public void OnMouseUp() {
		BuilderGlobals.currentlyRatingRoom = roomToRate;
		callSetPopup(true, "rating");
	}

}
