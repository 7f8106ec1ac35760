/*
 * Shows the high score from Globals in this object's GUIText at start.
 */
using UnityEngine;

public class HighScore : MonoBehaviour {

	GUIText label;
	// Use this for initialization
	void Start () {
		label = (GUIText)GetComponent("GUIText");
		label.text = "High Score: " + Globals.getHighScore();
	}
}
