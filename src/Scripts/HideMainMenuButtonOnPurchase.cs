/*
 * Hides a main-menu button by zeroing its alpha, then after ten seconds restores its colour and
 * lets a mouse release load the "mainmenu" scene.
 */
using UnityEngine;

public class HideMainMenuButtonOnPurchase : MonoBehaviour 
{
	
	Color color;
	bool canClick;
	float startTime;
		
	void Start () 
	{
		GUIText label = GetComponent<GUIText>();
		GUITexture texture = GetComponent<GUITexture>();
		
		if(label != null)
		{
			color = label.color;
			Color otherColor = color;
			otherColor.a = 0;
			label.color = otherColor;
		}
		
		if(texture != null)
		{
			// If both components exist, this overwrites the label's saved colour, so both are
			// restored to the texture's colour.
			color = texture.color;
			Color otherColor = color;
			otherColor.a = 0;
			texture.color = otherColor;
		}
		
		canClick = false;
		startTime = Time.time;
	}
	
	void Update () 
	{
		// Setting canClick makes this restore run only once.
		if(!canClick && Time.time - startTime > 10f)
		{
			canClick = true;
			GUIText label = GetComponent<GUIText>();
			GUITexture texture = GetComponent<GUITexture>();
			
			if(label != null)
			{
				label.color = color;
			}
			
			if(texture != null)
			{
				texture.color = color;
			}
		}
	}
	
	public void OnMouseUp()
	{
		if(canClick)
		{
			Application.LoadLevel("mainmenu");
		}
	}
}
