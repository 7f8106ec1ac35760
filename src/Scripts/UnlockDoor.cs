/*
 * Raises the static unlockDoor event whenever a ball touches this object, by collision or, if its
 * collider is a trigger, by trigger, so it can fire many times.
 */
using UnityEngine;

public class UnlockDoor : MonoBehaviour {
	
	public delegate void unlockDoorHandler();
	public static event unlockDoorHandler unlockDoor;
	
	private void triggerUnlock() {
		if (unlockDoor != null) {
			unlockDoor();
		}
	}
	
	void OnCollisionEnter2D(Collision2D collision2D) {
		if (collision2D.collider.gameObject.tag == "ball") {
			triggerUnlock();
		}
	}
	
	void OnTriggerEnter2D(Collider2D collider) {
		if (collider.gameObject.tag == "ball") {
			triggerUnlock();
		}
	}
}
