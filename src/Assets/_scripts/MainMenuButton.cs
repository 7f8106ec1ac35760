/*
 * Returns to the main menu on click. After build index 10 or 11 loads, or 8 while playing shared
 * rooms, it relabels itself Community and loads community_selection instead. Level defaults are
 * reset before loading.
 */
using UnityEngine;

public class MainMenuButton : MonoBehaviour {
	
	string levelToLoad = "mainmenu";
	
	void OnLevelWasLoaded(int level) {
		GUIText mainMenuButton = GetComponent<GUIText>();
		if(level == 10 || level == 11) { // for community screens
			if(mainMenuButton != null){
				mainMenuButton.text = "Community";
			}
			levelToLoad = "community_selection";
		}
		else if(level == 8 && Globals.levelType == "shared"){ // for shared room play
			if(mainMenuButton != null){
				mainMenuButton.text = "Community";
			}
			levelToLoad = "community_selection";
		}
	}
	
	public void OnMouseUp () {
		loadMainMenu();
	}
	public void loadMainMenu() {
		Globals.setLevelStartDefaults();
		Application.LoadLevel(levelToLoad);
	}
}
