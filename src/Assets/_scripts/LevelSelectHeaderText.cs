/*
 * When a scene loads, sets the attached text's title by build index: 1, 6 and 8 get titles, with 8
 * depending on levelType, and other indices leave it unchanged.
 */
using UnityEngine;

public class LevelSelectHeaderText : MonoBehaviour {
	
	void OnLevelWasLoaded(int level) {
		
		GUIText selectRoomTitle = GetComponent<GUIText>();
		
		switch(level) {
			case 1: // level selection screen
				selectRoomTitle.text = "Select Room";
				break;
			case 6: // achievements screen
				selectRoomTitle.text = "Achievements";
				break;
			case 8:
				if(Globals.levelType == "shared") {
					selectRoomTitle.text = "My Downloads";
				}
				else {
					selectRoomTitle.text = "My Built Rooms";
				}
				break;
		}	
		
	}
}
