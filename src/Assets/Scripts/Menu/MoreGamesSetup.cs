using UnityEngine;
using System.Collections.Generic;

public class MoreGamesSetup : MonoBehaviour {
	void Start () {
		showBackground();
	}
	
	string backgroundSetupString () {
		return "------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------";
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
