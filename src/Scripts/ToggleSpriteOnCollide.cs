/*
 * Switches between two sprites each time a "ball"-tagged object collides, and sets
 * Globals.spikeSwitchHit on every such hit.
 */
using UnityEngine;

public class ToggleSpriteOnCollide : MonoBehaviour {

	public Sprite initialSprite;
	public Sprite toggledSprite;
	private bool isToggled;
		
	// Use this for initialization
	void Start () {
		isToggled = false;
		showSprite();
	}
	
	void OnCollisionEnter2D (Collision2D collision2D) {
		if (collision2D.collider.gameObject.tag == "ball"){
			isToggled = !isToggled;
			showSprite();
			
			// Only set to true here; this script never clears it.
			Globals.spikeSwitchHit = true;
			
		}
	}
	
	
	private void showSprite(){
		SpriteRenderer sprite = GetComponent<SpriteRenderer>();
		
		if (isToggled){
			sprite.sprite = toggledSprite;
		} else {
			sprite.sprite = initialSprite;
		}
	}
}
