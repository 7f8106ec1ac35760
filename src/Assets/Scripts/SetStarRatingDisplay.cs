using UnityEngine;

public class SetStarRatingDisplay : MonoBehaviour {
	
	public StarRating starRating;
	public int rating = 1;
	private bool noStarToggle;
	
	void OnMouseDown() {
		//Special case to deal with community room vs. creator room star display
		if(rating == 1 && noStarToggle) {
			rating = 0;
		}
		if(rating == 0 && !noStarToggle) {
			rating = 1;
		}
		
		// With rating 1, successive clicks alternate the display between one star and none; any
		// other rating is shown unchanged.
		starRating.setStarDisplay(rating);
		noStarToggle = !noStarToggle;
	}
}
