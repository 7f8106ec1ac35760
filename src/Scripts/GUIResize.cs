/*
 * Scales this object's GUIText font size and pixel offset, and its GUITexture pixel inset, once at
 * start. The factor is the current resolution height divided by Globals.targetWidth, times 1.4.
 */
using UnityEngine;

public class GUIResize : MonoBehaviour {
	
	// Use this for initialization
	void Start () {	
		float scaleX = Globals.getCurrentResolutionHeight() / Globals.targetWidth;
		float scaleY = Globals.getCurrentResolutionWidth() / Globals.targetHeight;
		scaleX *= 1.4f;
				
		GUIText text = (GUIText)GetComponent("GUIText");
		if(text != null)
		{
			// The font size is truncated to an int, and both axes of the offset and inset use
			// scaleX, so proportions are kept.
			text.fontSize = (int)(text.fontSize * scaleX);
			Vector2 offset = text.pixelOffset;
			text.pixelOffset = new Vector2(offset.x * scaleX, offset.y * scaleX);
		}
		
		GUITexture tex = (GUITexture)GetComponent("GUITexture");
		if(tex != null)
		{
			Rect r = tex.pixelInset;
			r.x *= scaleX;
			r.y *= scaleX;
			r.width *= scaleX;
			r.height *= scaleX;
			tex.pixelInset = r;
		}
	}
}
