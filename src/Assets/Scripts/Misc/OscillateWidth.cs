/*
 * Each frame sets this object's x and y scale to 0.01 times the sine of the frame count over ten,
 * so both swing between -0.01 and 0.01.
 */
using UnityEngine;

public class OscillateWidth : MonoBehaviour {
	private float counter;
	private float originalWidth;
	private float originalHeight;

	private void Start () {
		GUITexture gui = (GUITexture) gameObject.GetComponent("GUITexture");
		if (gui != null) {
			originalWidth = gui.pixelInset.width;
			originalHeight = gui.pixelInset.height;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Counts frames, not seconds, so one full swing takes about 63 frames and its speed
		// follows the frame rate.
		counter++;
		Vector3 newScale = gameObject.transform.localScale;
		float newX = 0.01f*Mathf.Sin(counter/10);
		float newY = 0.01f*Mathf.Sin(counter/10);
		gameObject.transform.localScale = new Vector3(newX, newY, 0);
	}
}
