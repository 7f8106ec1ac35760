/*
 * Counts addStar events from Star, copies the count into Globals.starsEarned and shows the sprite
 * for that count.
 */
using UnityEngine;

public class StarTracker : MonoBehaviour {
	
	public Sprite[] starDisplay;
	
	private int starCount;
	
	void OnEnable(){
		Star.addStar += addStar;
	}	
	
	void OnDisable(){
		Star.addStar -= addStar;
	}
	
	// Use this for initialization
	void Start () {
		starCount = 0;
	}
	
	void addStar(){
		starCount++;
		Globals.starsEarned = starCount;
		setStarDisplay(starCount);
	}
	
	void setStarDisplay(int numStars){
		SpriteRenderer sprite = GetComponent<SpriteRenderer>();
		
		// The count is used directly as the index, so starDisplay[0] is the no-star image. Counts
		// past the end of the array keep the last sprite shown.
		if (numStars < starDisplay.Length){
			sprite.sprite = starDisplay[numStars];
		}
		
		
	}
	
}
