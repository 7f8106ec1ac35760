/*
 * Plays the hit clip at this object's position when an object tagged "ball" collides with it.
 */
using UnityEngine;

public class HitSound : MonoBehaviour {
	
	public AudioClip hitSound;
	
	void OnCollisionEnter2D(Collision2D collision2D)
	{
		if(collision2D.collider.gameObject.tag == "ball")
		{
			// Exceptions from playback are ignored.
			try
			{
				if(hitSound != null)
				{
					AudioSource.PlayClipAtPoint(hitSound, gameObject.transform.position);
				}
			}
			catch{}
		}
	}
}
