/*
 * On mouse release, saves the edited room's string from the subscribed provider, then sets globals
 * to play that room as a built level and loads the level scene.
 */
using UnityEngine;

public class SaveBuiltRoom : MonoBehaviour {
	
	public delegate string builtRoomStringHandler();
	public static event builtRoomStringHandler getRoomString;
	
	public void OnMouseUp() {
		// With no subscriber, nothing is saved or loaded.
		if(getRoomString != null) {
			BuiltRooms.saveRoomString(BuilderGlobals.currentlyEditingRoom, getRoomString(), BuilderGlobals.currentRoomTitle, false);
			Globals.currentLevel = BuilderGlobals.currentlyEditingRoom;	
			Globals.levelType = "built";
    		Time.timeScale = 1;
    		Globals.endlessMode = false;
    		Globals.customMode = false;
			Application.LoadLevel("level");
		}
	}
}
