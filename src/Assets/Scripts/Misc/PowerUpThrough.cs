/*
 * When a "ball" touches this power-up, sets Globals.powerUpUsed and raises showPowerUp with red,
 * then setDestructTrigger with true.
 */
using UnityEngine;

public class PowerUpThrough : MonoBehaviour {
	public delegate void powerUpHandler (Color color);
	public delegate void destructibleTriggerHandler (bool trigger);
	
	public static event powerUpHandler showPowerUp;
	public static event destructibleTriggerHandler setDestructTrigger;
	
	private void triggerPowerUp () {
		Globals.powerUpUsed = true;
		if (showPowerUp != null) {
			showPowerUp(Color.red);
		}
		if (setDestructTrigger != null) {
			setDestructTrigger(true);
		}
	}

	/// <summary>
	/// Handling both solid collisions and trigger entries lets the power-up fire whether or not its
	/// collider is marked as a trigger.
	/// </summary>
	void OnCollisionEnter2D(Collision2D collision2D){
        if(collision2D.collider.gameObject.tag == "ball"){
			triggerPowerUp();
		}
	}
	
	void OnTriggerEnter2D (Collider2D collider) {
		if (collider.gameObject.tag == "ball") {
			triggerPowerUp();
		}
	}
}
