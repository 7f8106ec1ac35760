/*
 * When a "ball" touches this power-up, sets Globals.powerUpUsed and raises showPowerUp with this
 * instance's color, then setSpeed with its speed.
 */
using UnityEngine;

public class PowerUpSpeed : MonoBehaviour {
	/// <summary>
	/// This default and the blue color can be changed per instance in the inspector.
	/// </summary>
	public float speed = 6f;
	public Color color = Color.blue;
	
	public delegate void powerUpHandler (Color color);
	public delegate void speedTriggerHandler (float speed);
	
	public static event powerUpHandler showPowerUp;
	public static event speedTriggerHandler setSpeed;
	
	private void triggerPowerUp () {
		Globals.powerUpUsed = true;
		if (showPowerUp != null) {
			showPowerUp(color);
		}
		if (setSpeed != null) {
			setSpeed(speed);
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
