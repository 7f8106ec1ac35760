/*
 * Builds the room selection screen. It fills the grid with background tiles from the Level
 * component's character map, then creates one select button per room and hands them to the
 * PaginationSetup base, one per page. Each button gets its room number, label, star image and a
 * highlight for the last room played.
 */
using UnityEngine;

public class LevelSelectSetup : PaginationSetup {

	public GameObject levelSelectButton;
	public Texture[] starTextures;
	
	// Use this for initialization
	void Start () {
		
		showLevelBackground();
		showLevelSelectButtons();
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	string backgroundSetupString() {
		return "------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------";
	}
	
	void showLevelBackground() {
	
		Level level = (Level)GetComponent("Level");
		System.Collections.Generic.Dictionary<char, GameObject> components = level.getComponentMap();
		
		// The string must be at least xGrids*yGrids long, since every cell index is read;
		// characters missing from the map are skipped.
		string currentString = backgroundSetupString();
		
		GameObject newGameObject = null;
		for(int i=0; i< Globals.xGrids; i++){
			for(int j=0; j < Globals.yGrids; j++){
				
				// store a convenient reference to the thing we are building
				int arrayPos = j*Globals.xGrids + i;
				char currentChar = currentString[arrayPos];
				
				if(components.TryGetValue(currentChar, out newGameObject)) {
					GameObject spawnedObject= (GameObject) Instantiate(newGameObject, Globals.levelGridPosition(i,j,1,true), newGameObject.transform.rotation);
					spawnedObject.SetActive(true);
					
				}
			}
		}
		// Passes the same map and the '-' character to Globals, which adds buffer blocks where
		// needed.
		Globals.addBufferBlocksIfNecessary(components, '-');
	}	
	
	void showLevelSelectButtons() {
		int perPage = 1;
		setThisPerPage(perPage);
		// dynamically calculate how many buttons to show based on how many levels we have!
		float startAtX = 0.15f; // percentage away from left of the screen
		float startAtY = 0.4f; // percentage away from top of the screen		
		int totalLevels = Globals.maxLevel;
		
		GameObject[] paginationButtonsArray = new GameObject[totalLevels];
		
		float newX = 0.5f;
		float newY = startAtY;
		
		
		Level level = (Level)GetComponent("Level");
		
		
		for(int i=0; i < Globals.maxLevel; i++) {
			
			// Every button is created at the same point, 0.5 and 0.5.
			newX = 0.5f;
			newY = 0.5f;
			
			Vector3 pos = new Vector3(newX,newY, 0);
			
			GameObject levelSelectButtonInstance = (GameObject) Instantiate(levelSelectButton, pos, Quaternion.identity);
			
			LoadLevel loadLevel = 
				(LoadLevel)levelSelectButtonInstance.GetComponent("LoadLevel");
			
			int buttonArrayPos = i+1;
			// Rooms are numbered from 1, so loop index 0 becomes room 1 and is stored back at
			// array index 0.
			loadLevel.levelToLoad = buttonArrayPos;
			
			
			Transform textChild = levelSelectButtonInstance.transform.FindChild("LevelSelectNumberText");
			GUIText text = 
				(GUIText)textChild.GetComponent("GUIText");
			text.text = "Room " + loadLevel.levelToLoad;
			
			if(loadLevel.levelToLoad == Globals.lastLevelPlayed) {
				text.color = Color.black;
			}
			
			Transform starsChild = levelSelectButtonInstance.transform.FindChild("LevelStarsEarned");
			GUITexture stars =
				(GUITexture)starsChild.GetComponent("GUITexture");
			int starCount = Globals.getStarsEarnedForLevel(loadLevel.levelToLoad);
			// Clamps to the last texture: with 4 textures, 7 stars shows textures[3].
			if(starCount >= starTextures.Length) {
				starCount = starTextures.Length - 1;
			}
			stars.texture = starTextures[starCount];
			starsChild.active = true;
			
		
			paginationButtonsArray[buttonArrayPos-1] = levelSelectButtonInstance;
		}
		
		setThisPaginationContent(paginationButtonsArray);
		if(Globals.lastLevelPlayed > perPage) {
			// Zero-based page holding the last room played: with one button per page, room 5 gives
			// (5-1)/1 = page 4, and room 1 skips this call.
			setThisCurrentPage((Globals.lastLevelPlayed-1)/perPage);
		}
	
	}
}
