/*
 * Fills the custom-mode screen when it starts. It first puts a copy of the Level component's
 * background block on every grid cell. Then it gives each toggle its option name and a locked
 * flag, using the achievements returned by the getAllAchievements handler. The three arrays are
 * read by the same index, so options and unlockingAchievements must be at least as long as
 * optionToggles.
 */
using UnityEngine;
using System.Collections.Generic;

public class CustomModeSetup : MonoBehaviour {
	public static event achievementRetrieveHandler getAllAchievements;
	public delegate Dictionary<string, Achievement> achievementRetrieveHandler();
	
	//one entry per option toggle: the toggle, its option, and the achievement that unlocks it ("" for none)
	public SetCustomOption[] optionToggles;
	public string[] options;
	public string[] unlockingAchievements;
	
	void Start () {
		showBackground();
		showOptions();
	}

	void showBackground () {
		Level level = (Level) GetComponent("Level");
		Dictionary<char, GameObject> components = level.getComponentMap();
		GameObject background = components['-'];
		for (int x=0; x < Globals.xGrids; x++) {
			for (int y=0; y < Globals.yGrids; y++) {
				GameObject instantiatedObject = (GameObject) Instantiate(background, Globals.levelGridPosition(x,y, 1, true), background.transform.rotation);
				instantiatedObject.SetActive(true);
			}
		}
		Globals.addBufferBlocksIfNecessary(components, '-');
	}
	
	void showOptions () {
		Dictionary<string, Achievement> achievements = null;
		if (getAllAchievements != null) {
			achievements = getAllAchievements();
		}
		for (int i = 0; i < optionToggles.Length; i++) {
			bool isLocked = false;
			if (unlockingAchievements[i] != "") {
				Achievement achievement = null;
				// A toggle is locked if no handler returned achievements, if the achievement ID is
				// not in the dictionary, or if that achievement is not complete. An empty ID never
				// locks its toggle.
				isLocked = achievements == null || !achievements.TryGetValue(unlockingAchievements[i], out achievement) || !achievement.isComplete();
			}
			optionToggles[i].setOptionToChange(options[i], isLocked);
		}
	}
}
