/*
 * A pickup that reacts when a "ball"-tagged object touches it, by collision or by trigger. It
 * raises showPowerUp with orange, then incrementMultiplier with a factor picked at random in
 * Start. That factor is shown on a child TextMesh named "multiplier".
 */
using UnityEngine;

public class ScoreMultiplier : MonoBehaviour {

	private int multiplier;
	private bool applicationClosing;

	public delegate void multiplierHandler(int increment);
	public static event multiplierHandler incrementMultiplier;
	public delegate void powerUpHandler(Color color);
	public static event powerUpHandler showPowerUp;
		
	void OnCollisionEnter2D (Collision2D collision2D) {
		if (collision2D.collider.gameObject.tag == "ball"){
				triggerPowerUp();
		}
	}	
	
	void OnTriggerEnter2D (Collider2D collider){
		if (collider.gameObject.tag == "ball"){
				triggerPowerUp();
		}
	
	}
	
	/// <summary>
	/// Nothing here disables the pickup, so every ball contact raises both events again.
	/// </summary>
	void triggerPowerUp(){
		if (showPowerUp != null){
			Color color = new Color(1.0f, 0.5f, 0.0f, 1.0f);	//orange color
			showPowerUp(color);
		}
		
		if (incrementMultiplier != null){
			incrementMultiplier (multiplier);
		}
	}
	

	void OnApplicationQuit() {
		applicationClosing = true;
	}

	

	// Use this for initialization
	void Start () {
		float rand = Random.value;
		
		// Random.value covers 0 to 1, so the bands give x2 30% of the time, x3, x4 and x5 15%
		// each, and x6 to x10 5% each. For example, 0.82 gives x7.
		if (rand < .3f){
			multiplier = 2;
		} else if (rand < .45f){
			multiplier = 3;
		} else if (rand < .6f){
			multiplier = 4;
		} else if (rand < .75f){
			multiplier = 5;
		} else if (rand < .8f){
			multiplier = 6;
		} else if (rand < .85f){
			multiplier = 7;
	    } else if (rand < .9f){
			multiplier = 8;
		} else if (rand < .95f){
			multiplier = 9;
		} else {
			multiplier = 10;
		}
				
		Transform subObjectTrans = transform.FindChild("multiplier");
		TextMesh refScript = subObjectTrans.GetComponent<TextMesh>();
		refScript.text = "x" + multiplier;

	}
}
