/*
 * When an object tagged "ball" touches this power-up, sets Globals.powerUpUsed and raises
 * showPowerUp with black, then setInvulnerable.
 */
using UnityEngine;

public class PowerUpInvulnerable : MonoBehaviour {
	public delegate void powerUpHandler (Color color);
	public delegate void invulnerableBallHandler ();
	
	public static event powerUpHandler showPowerUp;
	public static event invulnerableBallHandler setInvulnerable;
	
	/// <summary>
	/// Each event is checked for null first because raising one with no subscribers would throw.
	/// </summary>
	private void triggerPowerUp () {
		Globals.powerUpUsed = true;
		if (showPowerUp != null) {
			showPowerUp(Color.black);
		}
		if (setInvulnerable != null) {
			setInvulnerable();
		}
	}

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
