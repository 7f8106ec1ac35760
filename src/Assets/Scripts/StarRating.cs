/*
 * Stores a rating and shows the starScore texture whose index equals that rating.
 */
using UnityEngine;

public class StarRating : MonoBehaviour {
	
	public Texture[] starScore;
	public RateRoomButton rateRoomButton;
	public int rating;
	
	public void setStarDisplay(int rating) {
		this.rating = rating;
		GUITexture guiTexture = GetComponent<GUITexture>();
		guiTexture.texture = starScore[rating];
	}
}
