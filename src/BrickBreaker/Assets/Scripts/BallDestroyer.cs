/*
 * On a collision with an object tagged "ball", plays a sound and, unless the ball reports itself
 * invulnerable, raises the static destroyBall event.
 */
using UnityEngine;

public class BallDestroyer : MonoBehaviour {

	// Evento che viene sollevato quando la palla tocca il pavimento.
	public delegate void ballDestroyHandler(); // Tipo di evento
	/// <summary>
	/// Static, so every BallDestroyer raises the same event and subscribers need not reference any
	/// instance.
	/// </summary>
	public static event ballDestroyHandler destroyBall; // Evento
	public AudioClip hitSound;
	public AudioClip invulnerableSound;


	void OnCollisionEnter2D(Collision2D collision2D) {
		if (collision2D.collider.gameObject.tag == "ball") {
			Ball ball = collision2D.collider.gameObject.GetComponent<Ball>();

			if(!ball.isInvulnerable()) {
				AudioSource.PlayClipAtPoint(hitSound, gameObject.transform.position);

				// With no subscribers the event is null, and invoking it would throw.
				if(destroyBall != null) {
					destroyBall();
				}
			} else {

				AudioSource.PlayClipAtPoint(invulnerableSound, gameObject.transform.position);

			}


		}

	}

}
