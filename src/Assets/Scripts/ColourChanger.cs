/*
 * Tints the sprite by the hits left on each Destructible hit notification. The static event
 * carries no source, so every enabled instance responds to any hit.
 */
using UnityEngine;

public class ColourChanger : MonoBehaviour
{
	public Color[] colours;

	private void OnEnable()
	{
		Destructible.notifyHit += new Destructible.hitHandler(this.updateColour);
	}

	private void OnDisable()
	{
		Destructible.notifyHit -= new Destructible.hitHandler(this.updateColour);
	}

	private void updateColour(int hitsLeft)
	{
		// With 3 colours, 3 hits left picks index 0 and 1 hit left picks index 2. A value of 0 or
		// above 3 falls outside the array and is ignored.
		int colourIndex = this.colours.Length - hitsLeft;
		if (colourIndex >= 0 && colourIndex < this.colours.Length)
		{
			SpriteRenderer spriteRenderer = (SpriteRenderer)gameObject.GetComponent("SpriteRenderer");
			spriteRenderer.material.color = this.colours[colourIndex];
		}
	}
}
