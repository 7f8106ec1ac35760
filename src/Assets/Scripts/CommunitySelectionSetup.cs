/*
 * Only draws the background of the community selection screen. Start fills every grid cell with
 * the '-' prefab from the Level component's map, then has Globals add buffer blocks for '-'.
 */
using UnityEngine;
using System.Collections.Generic;

public class CommunitySelectionSetup : PaginationSetup {
	
	void Start() {	
		
		showLevelBackground();
		
	}
	
	private string backgroundSetupString() {
		string setupString = "";
		
		for ( int i = 0; i < Globals.xGrids * Globals.yGrids; i++ ) {
			setupString += '-';
		}
		
		return setupString;
	}
	
	private void showLevelBackground() {
		Level levelController = (Level)this.GetComponent("Level");
		Dictionary<char, GameObject> componentMap = levelController.getComponentMap();
		
		string setupString = backgroundSetupString();
		
		//for currently creating a level, we want to show the background
		GameObject newBlock = null;
		for (int i = 0; i < Globals.xGrids; i++) {
			for (int j = 0; j < Globals.yGrids; j++) {
				// Row-major index: cell (i, j) reads character j * xGrids + i of the all-'-'
				// string.
				int position = j * Globals.xGrids + i;
				char blockIn = setupString[position];
				// Cells whose character has no prefab are left empty.
				if (componentMap.TryGetValue(blockIn, out newBlock)) {
					GameObject theBlock = (GameObject)Instantiate( newBlock, Globals.levelGridPosition(i, j, 1.0f), newBlock.transform.rotation );
					theBlock.SetActive(true);
				}
			}
		}
		
		Globals.addBufferBlocksIfNecessary(componentMap, '-');	//for background
	}
}
