/*
 * Gives a gem a level from 0 to 1 that each click lowers by 0.1 and each timer second raises by
 * 0.2, clamped at both ends. Its red and blue channels follow the level, so it fades toward its
 * green channel as it weakens. The click that reaches 0 plays the destroy effects and removes it.
 */
using UnityEngine;

public class MagicGem : MonoBehaviour {
	
	public AudioClip destroyableSound;
	
	private SpriteRenderer spriteRenderer;
	
	private float percentageLeft = 1.0f;
	
	void OnEnable() {
		Timer.secondDecrement += regenerate;
    }
	
	void OnDisable(){
		Timer.secondDecrement -= regenerate;
    }
	
	// Use this for initialization
	void Start () {
		spriteRenderer = GetComponent<SpriteRenderer>();
		percentageLeft = 1.0f;
	}
	
	public void OnMouseDown(){
		changeRegenerationLevel(-0.1f);
		if(percentageLeft <= 0){
			Destructible destructible = GetComponent<Destructible>();
			destructible.playDestroyEffects();
			Destroy(gameObject);
		}
		AudioSource.PlayClipAtPoint(destroyableSound, gameObject.transform.position);
	}
	
	public void regenerate() {
		changeRegenerationLevel(0.2f);
	}
	
	void changeRegenerationLevel(float change) {
		
		percentageLeft += change;
		if(percentageLeft <= 0.0f) {
			percentageLeft = 0.0f;
		}
		if(percentageLeft >= 1.0f) {
			percentageLeft = 1.0f;
		}		
		
		Color newColor = spriteRenderer.material.color;
	    newColor.r = percentageLeft;
	    newColor.b = percentageLeft;
		spriteRenderer.material.color = newColor;
	}
	
}
