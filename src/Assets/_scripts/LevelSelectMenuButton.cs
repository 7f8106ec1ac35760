/*
 * On click, restores normal time scale, resets the level status and the endless and custom flags,
 * then loads the room list for the current levelType; an unknown type loads nothing.
 */
using UnityEngine;

public class LevelSelectMenuButton : MonoBehaviour {
	
	public void OnMouseUp () {
		loadLevelSelect();
	}
	public void loadLevelSelect() {
		Time.timeScale = 1f;
		Globals.levelStatus = "start_level";
		Globals.endlessMode = false;
		Globals.customMode = false;
		if(Globals.levelType == "regular"){
			Application.LoadLevel("levelselect");
		}
		else if(Globals.levelType == "built" || Globals.levelType == "shared"){
			Application.LoadLevel("build_room_selection");
		}
		
	}
}
