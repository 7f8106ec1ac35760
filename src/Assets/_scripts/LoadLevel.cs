/*
 * A click sends an analytics event, stores the room number, resets the time scale and mode flags,
 * and loads the level scene.
 */
using UnityEngine;

public class LoadLevel : MonoBehaviour {

	public int levelToLoad = 1;
	
	public void OnMouseUp () {
		GoogleAnalytics.Client.SendEventHit("game","room","start",levelToLoad);
		loadLevel();
	}
	
	public void loadLevel() {
		Globals.currentLevel = levelToLoad;
		Time.timeScale = 1f;
		Globals.endlessMode = false;
		Globals.customMode = false;
		
		Application.LoadLevel("level");
	}
}
