/*
 * Fills the screen grid once, on Start, with the prefab mapped to '-' in the Level component's
 * map, then lets Globals add its buffer blocks with the same character.
 */
using UnityEngine;
using System.Collections.Generic;

public class MoreGamesSetup : MonoBehaviour {
	void Start () {
		showBackground();
	}
	
	string backgroundSetupString () {
		// Every character is '-', so each of the xGrids*yGrids cells gets the same prefab; the
		// string must be at least that long or the indexing in showBackground throws.
		return "------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------";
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
