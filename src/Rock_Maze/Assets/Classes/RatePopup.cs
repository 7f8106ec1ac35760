/*
 * When shown, resets the stars to zero and titles the popup with the shared room being rated.
 */
using UnityEngine;

public class RatePopup : PopupHide {

	public StarRating starRating;

	override protected void performPopupAction (bool show) {
		if (show) {
			
			starRating.setStarDisplay(0);
			
			Transform roomTrans = transform.FindChild("RatePopupTitle");
			GUIText statusGui = roomTrans.GetComponent<GUIText>();
			
			bool isShared = true;
			statusGui.text = "Rating\n" + BuiltRooms.getRoomTitle(BuilderGlobals.currentlyRatingRoom, isShared);
		}
    }

}
