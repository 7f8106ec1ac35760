/*
 * On mouse release, restores normal time speed, picks endless over custom mode and loads the
 * endless level.
 */
using UnityEngine;

public class PlayEndlessButton : MonoBehaviour {
	public void OnMouseUp () {
		Time.timeScale = 1;
		Globals.endlessMode = true;
		Globals.customMode = false;
		Application.LoadLevel("endless");
	}
}
