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
		int num = this.colours.Length - hitsLeft;
		if (num >= 0 && num < this.colours.Length)
		{
			SpriteRenderer component = (SpriteRenderer)base.gameObject.GetComponent("SpriteRenderer");
			component.material.color = this.colours[num];
		}
	}
}
