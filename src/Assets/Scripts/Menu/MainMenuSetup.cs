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
			spawnBall(startPos, new Vector2(350f, -350f));
		}
	}
	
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
		for (int i1=0; i1 < Globals.xGrids; i1++) {
			for (int j1=0; j1 < Globals.yGrids; j1++) {
				int k1 = j1*Globals.xGrids + i1;
				char c = bgString[k1];
				if (components.TryGetValue(c, out current)) {
					GameObject instantiatedObject = (GameObject) Instantiate(current,Globals.levelGridPosition(i1,j1, 1, true), current.transform.rotation);
					instantiatedObject.SetActive(true);
				}
			}
		}
		
		Globals.addBufferBlocksIfNecessary(components, '-');
	}
}
