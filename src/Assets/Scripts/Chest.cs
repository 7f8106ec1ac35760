/*
 * A press during a level makes the attached Destructible breakable for regenerationSeconds. Each
 * change of state swaps the sprite and plays a sound. Update then locks it again once the time has
 * passed.
 */
using UnityEngine;

public class Chest : MonoBehaviour
{
	public Sprite invulnerableSprite;
	public Sprite vulnerableSprite;
	public float regenerationSeconds = 1f;
	public AudioClip lockedSound;
	public AudioClip unlockedSound;
	private bool invulnerable = true;
	private float timePressed;

	public void OnMouseDown()
	{
		if (Globals.levelStatus == "in_progress")
		{
			this.setInvulnerable(false);
			// Pressing again while unlocked only restarts the timer, because setInvulnerable
			// returns early when the state is unchanged.
			this.timePressed = Time.time;
		}
	}

	public void Update()
	{
		if (!this.invulnerable && Time.time - this.timePressed > this.regenerationSeconds)
		{
			this.setInvulnerable(true);
			AudioSource.PlayClipAtPoint(this.lockedSound, gameObject.transform.position);
		}
	}

	private void setInvulnerable(bool invulnerable)
	{
		// Skipping unchanged states keeps the sprite swap and sounds from replaying.
		if (invulnerable == this.invulnerable)
		{
			return;
		}
		this.invulnerable = invulnerable;
		Destructible destructible = (Destructible)GetComponent("Destructible");
		destructible.setInvulnerable(invulnerable);
		SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
		if (invulnerable)
		{
			spriteRenderer.sprite = this.invulnerableSprite;
		}
		else
		{
			spriteRenderer.sprite = this.vulnerableSprite;
		}
		if (invulnerable)
		{
			AudioSource.PlayClipAtPoint(this.lockedSound, gameObject.transform.position);
		}
		else
		{
			AudioSource.PlayClipAtPoint(this.unlockedSound, gameObject.transform.position);
		}
	}
}
