/*
 * While enabled, writes Score's multiplier updates to this object's GUIText; for example 3 shows
 * "x 3", while 1 or less clears the text.
 */
using UnityEngine;

public class MultiplierDisplay : MonoBehaviour {
	void OnEnable() {
		Score.notifyOfMultiplier += setDisplay;
	}
	
	void OnDisable() {
		Score.notifyOfMultiplier -= setDisplay;
	}

	public void setDisplay(int currentMultiplier) {
		GUIText display = GetComponent<GUIText>();
		if (currentMultiplier <= 1) {
			display.text = string.Empty;
		} else {
			display.text = "x " + currentMultiplier;
		}
	}
	
}
