/*
 * Plays this button's room in the level scene.
 */
using UnityEngine;

public class PlayBuiltButton : MonoBehaviour {
	
	public int roomNum;
	
	public void OnMouseUp() {
		
		Globals.currentLevel = roomNum;
		
		// Numbers of zero or below are stored but start nothing.
		if (roomNum > 0) {
			Time.timeScale = 1;
            Globals.endlessMode = false;
			Globals.customMode = false;
			
			Application.LoadLevel("level");
		}
	}

}
