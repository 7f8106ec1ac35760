/*
 * Submits the chosen star rating for the selected room through the rateRoom event, then clears the
 * selection and hides the rating popup.
 */
using UnityEngine;

public class RateRoomButton : PopupDismisser {
	
	public StarRating starRating;
	
	public static event rateRoomHandler rateRoom;
	public delegate void rateRoomHandler(int roomNum, int rating);
	
	public void OnMouseUp() {
		int rating = starRating.rating;
		
		if (rateRoom != null) {
			rateRoom(BuilderGlobals.currentlyRatingRoom, rating);
		}
		BuilderGlobals.currentlyRatingRoom = -1;
		callSetPopup(false, "rating");
	}

}
