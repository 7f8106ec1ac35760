/*
 * Raises endLevel(true) when a ball touches the door by collision or trigger, but only once an
 * UnlockDoor has raised unlockDoor while this door was enabled. Before that, touches do nothing,
 * and endLevel(false) is never raised here.
 */
using UnityEngine;

public class ExitDoor : MonoBehaviour {
	
	public delegate void endLevelHandler(bool success);
	public static event endLevelHandler endLevel;
	
	private bool unlocked = false;
	
	void OnEnable() {
		UnlockDoor.unlockDoor += unlock;
	}
	
	void OnDisable() {
		UnlockDoor.unlockDoor -= unlock;
	}
	
	private void unlock() {
		unlocked = true;
	}
	
	private void exit() {
		if (unlocked && endLevel != null) {
			endLevel(true);
		}
	}
	
	void OnCollisionEnter2D(Collision2D collision2D) {
		if (collision2D.collider.gameObject.tag == "ball") {
			exit();
		}
	}
	
	void OnTriggerEnter2D(Collider2D collider) {
		if (collider.gameObject.tag == "ball") {
			exit();
		}
	}
}
