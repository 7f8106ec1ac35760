/*
 * Restores level-start defaults and normal time, then reloads "endless" in endless mode or "level"
 * otherwise.
 */
using UnityEngine;

public class Restart : MonoBehaviour {
	public void OnMouseUp () {
		restartLevel();
	}
	
	public void restartLevel () {
		Globals.setLevelStartDefaults();
		Time.timeScale = 1;
		if (Globals.endlessMode) {
			Application.LoadLevel("endless");
		} else {
			Application.LoadLevel("level");
		}
	}
}
