/*
 * Sets up the purchase scene: Start lays out prefabs from a fixed character grid through the Level
 * component's map, marks the level status as just_clicked_start and restores normal time.
 */
using UnityEngine;
using System.Collections.Generic;

public class PurchaseSceneSetup : MonoBehaviour {
	void Start () {
		showBackground();
		Globals.levelStatus = "just_clicked_start";
		// Time.timeScale is global and survives scene loads, so a scale left at 0 by a paused
		// scene would otherwise keep this one frozen.
		Time.timeScale = 1;
	}
	
	string backgroundSetupString () {
		// The literal's pieces vary in length and are not rows; each cell reads index y*xGrids + x
		// of the joined string.
		return "----------------------" +
			"OOOOOOOOOOO" +
			"----------" +
			"O?       @O" +
			"----------" +
			"O  F      O" +
			"----------" +
			"O000000000O" +
			"----------" +
			"O    ^    O" +
			"----------" +
			"O@       MO" +
			"----------" +
			"O999999999O" +
			"----------" +
			"O         O" +
			"----------" +
			"O     7  @O" +
			"----------" +
			"O A       O" +
			"----------" +
			"O F   _(  O" +
			"----------" +
			"OOOOOOOOOOO" +
			"------------------------------------------------------------------------";	
	}

	void showBackground () {
		Level level = (Level) GetComponent("Level");
		Dictionary<char, GameObject> components = level.getComponentMap();
		
		string bgString = backgroundSetupString();
		
		GameObject current = null;
		for (int x=0; x < Globals.xGrids; x++) {
			for (int y=0; y < Globals.yGrids; y++) {
				int position = y*Globals.xGrids + x;
				char c = bgString[position];
				if (components.TryGetValue(c, out current)) {
					GameObject instantiatedObject = (GameObject) Instantiate(current,Globals.levelGridPosition(x,y, 1, true), current.transform.rotation);
					instantiatedObject.SetActive(true);
				}
			}
		}
		
		Globals.addBufferBlocksIfNecessary(components, '-');

	}
}
