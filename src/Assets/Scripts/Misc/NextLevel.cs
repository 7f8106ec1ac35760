/*
 * Moves Globals.currentLevel to the next index and loads "level" if that index exists for the
 * current level type, or else returns to that type's selection scene.
 */
using UnityEngine;

public class NextLevel : MonoBehaviour {
	public void OnMouseUp () {
		nextLevel();
	}

	public void nextLevel () {
		Globals.currentLevel++;
		// Pause sets the time scale to 0, so it is put back to normal speed before any scene
		// loads.
		Time.timeScale = 1;
		bool doesLevelExist = false;
		if (Globals.levelType == "regular") {
			if (Globals.currentLevel <= Globals.maxLevel) {
				doesLevelExist = true;
			}
		} else if (Globals.levelType == "built") {
			if (Globals.currentLevel <= BuiltRooms.getNumberOfBuiltRooms(false)) {
				doesLevelExist = true;
			}
		} else if (Globals.levelType == "shared") {
			if (Globals.currentLevel <= BuiltRooms.getNumberOfBuiltRooms(true)) {
				doesLevelExist = true;
			}
		}
		
		// Example: with maxLevel 10, going from level 10 to 11 sends a regular game back to
		// levelselect; an unknown levelType loads nothing.
		if (!doesLevelExist) {
			if (Globals.levelType == "regular") {
				Application.LoadLevel("levelselect");
			} else if (Globals.levelType == "built" || Globals.levelType == "shared") {
				Application.LoadLevel("build_room_selection");
			}
		} else {
			Application.LoadLevel("level");
		}
	}
}
