/*
 * At start, doubles the GUITexture inset's x, width and height and triples its y when the aspect
 * ratio lies between 1.45 and 1.8.
 */
using UnityEngine;

public class SmallScreenNameChangeAdjustment : MonoBehaviour {

	void Start() {
		float aspect = Globals.getCurrentAspectRatio();
		GUITexture guiTexture = GetComponent<GUITexture>();
		Rect pixInset = guiTexture.pixelInset;
		
		if(aspect > 1.45f && aspect < 1.6f) {
			pixInset.x *= 2;
			pixInset.y *= 3;
			pixInset.width *= 2;
			pixInset.height *= 2;
			// Rect is a struct, so the edited copy must be assigned back.
			guiTexture.pixelInset = pixInset;
		}
		
		if(aspect >= 1.6f && aspect < 1.8f) {
			pixInset.x *= 2;
			pixInset.y *= 3;
			pixInset.width *= 2;
			pixInset.height *= 2;
			guiTexture.pixelInset = pixInset;
		}
	}
}
