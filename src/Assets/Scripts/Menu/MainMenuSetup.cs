/*
 * Builds the main menu's backdrop and launches a ball: Start resets the level defaults, turns on
 * custom mode, lays out prefabs from a fixed character grid through the Level component's map,
 * then raises spawnBall.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainMenuSetup : MonoBehaviour {
	public delegate void ballSpawnHandler(Vector2 pos, Vector2 force);
	public static event ballSpawnHandler spawnBall;
	void Start () {
		Globals.setLevelStartDefaults();
		Globals.customMode = true;
		showBackground();
		if (spawnBall != null) {
			Vector2 startPos = Globals.levelGridPosition(2, 2, 1, true);
			// Raised only when something has subscribed, since raising an event with no
			// subscribers throws; the ball starts at grid cell (2, 2) with force 350 right and 350
			// down.
			spawnBall(startPos, new Vector2(350f, -350f));
		}
	}
	
	/// <summary>
	/// Only a character's place in the joined string matters, not how the literal is split; cell
	/// (x, y) reads index y*xGrids + x.
	/// </summary>
	string backgroundSetupString () {
		return "OOOOOOOOOOOOOOOOOOOOOO" + 
			"                   OO" +
			"                   OO" +
			"                   OO" +
			" ###BBXXVVVXXBB### OO" + 
			" ###BBXXVVVXXBB### OO" + 
			"                   OO" +
			" VVVVVVVVVVVVVVVVV OO" +
			" ################# OO" + 
			" BBBBBBBBBBBBBBBBB OO" + 
			" XXXXXXXXXXXXXXXXX OO" + 
			" VVVVVVVVVVVVVVVVV OO" +
			" ################# OO" + 
			" BBBBBBBBBBBBBBBBB OO" + 
			"                   " +
			"OOOOOOOOOOOOOOOOOOOOOO";	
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
				// Characters with no entry in the map leave their cell empty.
				if (components.TryGetValue(c, out current)) {
					GameObject instantiatedObject = (GameObject) Instantiate(current,Globals.levelGridPosition(x,y, 1, true), current.transform.rotation);
					instantiatedObject.SetActive(true);
				}
			}
		}
		
		Globals.addBufferBlocksIfNecessary(components, '-');
	}
}
