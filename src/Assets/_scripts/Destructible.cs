/*
 * Gives an object a hit counter that ball contacts wear down, and announces each hit and the final
 * break through static events. A ball arrives as a collision, or as a trigger while Ball or
 * PowerUpThrough raises setDestructTrigger with true, which turns the collider of every enabled
 * Destructible into a trigger. On the last hit it reports to objectDestroyedByBall, plays its
 * effect and sound, lets any SpawnItem spawn and destroys its object. OnDestroy then raises
 * objectDestroyed unless the destruction comes from quitting, a level load or endless
 * regeneration.
 */
using UnityEngine;

public class Destructible : MonoBehaviour {
	
	public int hits = 1;
	public bool destructionRequired = true;
	public bool invulnerable = false;
	public string achievementID = "";
	public GameObject destroyEffect;
	public AudioClip destroySound;
	
	private bool applicationClosing = false;
	
	public delegate void destroyHandler();
	public static event destroyHandler objectDestroyed;
	
	public delegate void ballDestroyHandler(string achievementID, float increment);
	public static event ballDestroyHandler objectDestroyedByBall;
	
	public delegate void hitHandler(int hitsLeft);
	public static event hitHandler notifyHit;
	
	void OnEnable() {
		Ball.setDestructTrigger += setTrigger;
		PowerUpThrough.setDestructTrigger += setTrigger;
	}
	
	void OnDisable() {
		Ball.setDestructTrigger -= setTrigger;
		PowerUpThrough.setDestructTrigger -= setTrigger;
	}
	
	void OnApplicationQuit() {
		applicationClosing = true;
	}
	
	void OnCollisionEnter2D(Collision2D collision2D) {
		if (collision2D.collider.gameObject.tag == "ball") {
			hit();
		}
	}
	
	void OnTriggerEnter2D(Collider2D collider) {
		if (collider.gameObject.tag == "ball") {
			hit();
		}
	}
	
	private void hit() {
		// Invulnerable objects raise no notifyHit at all, and the hits check turns away further
		// ball contacts in the same frame, since Unity applies Destroy only after the current
		// update loop.
		if (invulnerable || hits <= 0) {
			return;
		}
		hits--;
		if (notifyHit != null) {
			notifyHit(hits);
		}
		if (hits <= 0) {
			if (objectDestroyedByBall != null) {
				// Each break by a ball counts once toward "total_destroy", and once more toward
				// achievementID when one is set.
				objectDestroyedByBall("total_destroy", 1);
				if (achievementID != "") {
					objectDestroyedByBall(achievementID, 1);
				}
			}
			playDestroyEffects();
			SpawnItem spawnItem = GetComponent<SpawnItem>();
			if (spawnItem != null) {
				spawnItem.spawn();
			}
			Destroy(gameObject);
		}
	}
	
	public void playDestroyEffects() {
		if (destroyEffect != null) {
			Instantiate(destroyEffect, gameObject.transform.position, gameObject.transform.rotation);
		}
		if (destroySound != null) {
			AudioSource.PlayClipAtPoint(destroySound, gameObject.transform.position);
		}
	}
	
	public void setInvulnerable(bool invulnerable) {
		this.invulnerable = invulnerable;
	}
	
	//while the through power up is on, the ball passes through and breaks this on the trigger message
	private void setTrigger(bool trigger) {
		Collider2D collider = GetComponent<Collider2D>();
		if (collider != null) {
			collider.isTrigger = trigger;
		}
	}
	
	void OnDestroy() {
		if (!applicationClosing && !Application.isLoadingLevel && !Globals.isRegeneratingEndless() && objectDestroyed != null) {
			objectDestroyed();
		}
	}
}
