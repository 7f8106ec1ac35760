/*
 * Each time it is enabled, fills its GUIText with the score from a getScore subscriber, if there
 * is one.
 */
using UnityEngine;

public class EndEndlessScoreDisplay : MonoBehaviour {
	
	public delegate int scoreHandler();
	public static event scoreHandler getScore;
	
	//shown with the end menu
	void OnEnable() {
		if (getScore != null) {
			GUIText label = GetComponent<GUIText>();
			label.text = "Score: " + getScore();
		}
	}
}
