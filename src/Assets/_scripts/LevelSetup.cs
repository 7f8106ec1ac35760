using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class LevelSetup : MonoBehaviour {

	public bool isEndless = false;
	public int endlessRoomNumber = 1;
	public GUIText endlessRoomNumberTitle;
	public GUIText levelTitle;
	
	public delegate void setupHandler(int toDestroy);
	public static event setupHandler setNumberOfObjectsToDestroy;
	
	public static event setRegeneratingHandler setRegenerating;
	public delegate void setRegeneratingHandler(bool regenerating);

	GameObject[] levelObjects; // holds prefab instances
	
	bool addedBuffer = false;
	
	int numberOfKeys = 0;
	int numberOfEntries = 0;
	int numberOfExits = 0;
	int numberOfStars = 0;
	
	void OnEnable() {
		SpawnItem.setChildToParent += setLevelObject;
		
   }
	void OnDisable(){
		SpawnItem.setChildToParent -= setLevelObject;
    }
	
	
	
	void Start () {
		
		numberOfKeys = 0;
		numberOfEntries = 0;
		numberOfExits = 0;
		numberOfStars = 0;
		
		addedBuffer = false;
		
		// set defaults, clearing game state
		Globals.setLevelStartDefaults();
		
		// reset size of array that will hold refs to game objects
		levelObjects = new GameObject[Globals.xGrids*Globals.yGrids];
	
		if(isEndless) {
			Level level = (Level)GetComponent("Level");
			buildLevel(level.generateRandomLevel());
			// need to update room number string for endless too!	
			if(endlessRoomNumberTitle != null){
				if(Globals.customMode){
					endlessRoomNumberTitle.text = "Practice Room " + endlessRoomNumber;
				}
				else {
					endlessRoomNumberTitle.text = "Endless Room " + endlessRoomNumber;
				}
			}
		}
		else {
			// restart existing level (retry) or load a specific level (which will retrieve the level setup string)
			// string stored in the level struct
			loadLevel(Globals.currentLevel, Globals.levelType);
		}
	}	
	
	
	// get level string from Level script
	public void loadLevel(int levelNumber, string levelType) {
	
		string levelString = string.Empty;
		string levelTitleString = string.Empty;
		
		Globals.lastLevelPlayed = levelNumber;
	
		if(levelType == "regular"){
		
			levelTitleString = "Room " + levelNumber;
		
			Level level = (Level)GetComponent("Level");
			
			levelString = level.getLevel(levelNumber); // pulls in new structure
		}
		else if(levelType == "built") {
			levelString = "---------------------" + BuiltRooms.getRoomString(levelNumber, false) + "---------------------";
			// ensure we have 20 "row" of '-' as buffer to display properly!
			levelTitleString = BuiltRooms.getRoomTitle(levelNumber, false);
		}
		else if(levelType == "shared") {
			levelString = "---------------------" + BuiltRooms.getRoomString(levelNumber, true) + "---------------------";
			// ensure we have 20 "row" of '-' as buffer to display properly!
			levelTitleString = BuiltRooms.getRoomTitle(levelNumber, true);
		}
		
		if(levelTitle != null) {
			levelTitle.text = levelTitleString;
		}
		
		buildLevel(levelString);
		
	}
	
	
	// placeholder method for putting a 'key' or a 'star' in an arbitrary location
	private char[] randomlyInsertItem(char[] levelStringChars, int levelStringLength, char replace, char item){
		
		// find empty spots in the level string setup
		System.Collections.ArrayList emptySpots = new System.Collections.ArrayList();
		
		for(int x=0; x < levelStringLength; x++){
			if(levelStringChars[x] == replace){
				emptySpots.Add(x);		
			}
		}
		
		// choose an arbitrary empty spot and place it there
		int arbitraryPosition = Random.Range(0,emptySpots.Count);
		
		if(arbitraryPosition >= 0 && arbitraryPosition < emptySpots.Count){
			arbitraryPosition = (int)emptySpots[arbitraryPosition];
			levelStringChars[arbitraryPosition] = item;
		}
		
		return levelStringChars;
		
	}
	
	
	private char[] ensureEssentials(string levelString, Level level){
		char[] levelStringChars = levelString.ToCharArray();
		int levelStringLength = levelString.Length;
		
		// do we have an entry?  if not, pot one
		if(!levelString.Contains("?")){
			randomlyInsertItem(levelStringChars, levelStringLength, ' ', '?');
		}
		
		// do we have an exit?  if not, pot one
		if(!levelString.Contains("!")){
			randomlyInsertItem(levelStringChars, levelStringLength, ' ', '!');
		}
		
		// do we have a key?  if not, pot one
		if(levelString.IndexOfAny(new char[]{'K','J','G','Y'}) == -1){
			
			char keyToInsert = level.hideKeyIn(Globals.currentLevel);
			
			if(keyToInsert == 'K' || isEndless) { // also use random if endless
				string keyAlternativeString = " ";
				// check for the existanc of alternatives
				if(levelString.Contains("#")){
					keyAlternativeString += "#";
				}
				if(levelString.Contains("X")){
					keyAlternativeString += "X";
				}
				if(levelString.Contains("B")){
					keyAlternativeString += "B";
				}
				// choose randomly to add a key or a mud, box or boulder-with key
				int ranNum = Random.Range(0, keyAlternativeString.Length);
				keyToInsert = keyAlternativeString[ranNum];
			}
			
			char keyAlternative = 'K';
			
			if(keyToInsert == '#'){
				keyAlternative = 'J';
			}
			else if(keyToInsert == 'X'){
				keyAlternative = 'G';
			}
			else if(keyToInsert == 'B'){
				keyAlternative = 'Y';
			}
			
			randomlyInsertItem(levelStringChars, levelStringLength, keyToInsert, keyAlternative);
		}
		
		
		// should have 5 stars - pot them in randomly based on how many exist
		if(!isEndless){ // endless mode doesn't need it
			int numberOfStars = 0;
			
			// choose the original items to reveal
			char trueReveal = level.hideStarIn(Globals.currentLevel);
			
			bool trueStarOriginal = false;
			if(trueReveal == '*'){
				trueStarOriginal = true; // we don't want duplicates if the original object type is a star (hide could be mud_star, box_star)
			}
			bool hasMud = false;
			bool hasBox = false;
			bool hasBoulder = false;
			
			// loop through to find number of stars
			for(int x=0; x < levelStringLength; x++){
				if(levelStringChars[x] == '*' || levelStringChars[x] == 'W' ||levelStringChars[x] == 'Q' ||levelStringChars[x] == 'E' ){
					numberOfStars++;
					if(numberOfStars > 5){
						levelStringChars[x] = ' ';
						numberOfStars = 5;
					}
				}
				
				if(trueStarOriginal){ // find originals
					if(levelStringChars[x] == '#') {
						hasMud = true;
					}
					if(levelStringChars[x] == 'X') {
						hasBox = true;
					}
					if(levelStringChars[x] == 'B') {
						hasBoulder = true;
					}
				}
			}
			
			
			
			// 5 stars minus what we have
			for(int y=0; y < 5 - numberOfStars; y++){
				if(trueStarOriginal){
					string revealAlternativeString = " ";
					// check for the existanc of alternatives
					if(hasMud){
						revealAlternativeString += "#";
					}
					if(hasBox){
						revealAlternativeString += "X";
					}
					if(hasBoulder){
						revealAlternativeString += "B";
					}
					// choose randomly to reveal a new mud, box or boulder-with key
					int ranNum = Random.Range(0, revealAlternativeString.Length);
					trueReveal = revealAlternativeString[ranNum];
				}
				char revealAlternativeItem = '*';
				if(trueReveal == '#'){
					revealAlternativeItem = 'W';
				}
				else if(trueReveal == 'X'){
					revealAlternativeItem = 'Q';
				}
				else if(trueReveal == 'B'){
					revealAlternativeItem = 'E';
				}
				
				randomlyInsertItem(levelStringChars, levelStringLength, trueReveal, revealAlternativeItem);
			}	
		}
	
		return levelStringChars;
	
	}
	
	// spawns the level described by the level string
	public void buildLevel(string levelString){
		
			numberOfKeys = 0;
			numberOfEntries = 0;
			numberOfExits = 0;
			numberOfStars = 0;
	
			Level level = (Level)GetComponent("Level");
			
			// random replacing of any missing essentials (s, k, e, x, stars)
			char[] levelStringChars = ensureEssentials(levelString, level);
			
			
			
			Dictionary<char, GameObject> components = level.getComponentMap();
			
			GameObject newGameObject = null;
			int destructibleCount = 0;
			// loop looks for anything destructiable at all
			for(int i=0; i< Globals.xGrids; i++){
				for(int j=0; j < Globals.yGrids; j++){
					
					// store a convenient reference to the thing we are building
					int arrayPos = j*Globals.xGrids + i;
					char currentChar = levelStringChars[arrayPos];
					
					
					// ensure border objects
					if(i == 0) { // left-most strip
						if(j == 0) {
							// leave corner alone
						}
						else if(j == 15) {
							// leave corner alone
						}
						else {
							// force these to be the 'right moving spike' or regular block - an arrow pointing right
							if(currentChar != 'O' && currentChar != 'R' && currentChar != 'Z' && currentChar != '4' && currentChar != '8') {
								currentChar = 'O';
							}
						}
					}
					else if(i == 20) { // right-most strip
						if(j == 0) {
							// leave corner alone
						}
						else if(j == 15) {
							// leave corner alone
						}
						else {
							// force these to be the 'left moving spike' or regular block - an arrow pointing left
							if(currentChar != 'O' && currentChar != 'L' && currentChar != 'C' && currentChar != '3' && currentChar != '7') {
								currentChar = 'O';
							}
						}
					}
					else if(j == 1) { // top strip under the main border
						if(i == 0 || i == 20) { // corner exceptions
							currentChar = 'O';
						}
						else {
							// force these to be the 'downward spike', regular block or boulder strip - an arrow pointing down, or boulder
							if(currentChar != 'O' && currentChar != 'D' && currentChar != 'S' && currentChar != '1' && currentChar != '5') {
								currentChar = 'O';
							}
						}
					}
					else if(j == 14) { // lower strip above the main border
						if(i == 0 || i == 20) { // corner exceptions
							currentChar = 'O';
						}
						else {
							// force these to be the 'upward spike', regular block or boulder strip - an arrow pointing up, or boulder
							if(currentChar != 'O' && currentChar != 'U' && currentChar != 'A' && currentChar != '2' && currentChar != '6') {
								currentChar = 'O';
							}
						}
					}
					
					
					// count items, and remove any excess
					if(currentChar == 'K' || currentChar == 'J' || currentChar == 'Y' || currentChar == 'G') {
						numberOfKeys++;
						if(numberOfKeys > 1) {
							currentChar = ' ';
						}
						
					}
					else if(currentChar == '?') {
						numberOfEntries++;
						if(numberOfEntries > 1) {
							currentChar = ' ';
						}
						
					}
					else if(currentChar == '!') {
						numberOfExits++;
						if(numberOfExits > 1) {
							currentChar = ' ';
						}
						
					}
					else if(currentChar == '*' || currentChar == 'W' ||currentChar == 'E' ||currentChar == 'Q' ) {
						numberOfStars++;
						if(numberOfStars > 5) {
							currentChar = ' ';
						}
						
					}					
					
	
					
					if(components.TryGetValue(currentChar, out newGameObject)) {
						
						// count as destructible
						if(newGameObject.GetComponent("Destructible")){
							
							Destructible destructible = 
								(Destructible)newGameObject.GetComponent("Destructible");
							
							if(destructible.destructionRequired) {
								destructibleCount += 1;
							}
							
							
						}
						
						int objectArrayPos = i*Globals.yGrids + j;
						GameObject spawnedObject= (GameObject) Instantiate(newGameObject, Globals.levelGridPosition(i,j,1, true), newGameObject.transform.rotation);						
						
						SpawnItem spawnItem = spawnedObject.GetComponent<SpawnItem>();
						if(spawnItem != null) {
							spawnItem.gamePos = objectArrayPos;
						}
						spawnedObject.SetActive(true);
						levelObjects[objectArrayPos] = spawnedObject;
						
					}
				}
			}
			
			
			// alert the level over trigger how many walls we have in order to get a destroyable count
			// to make it all work		
			if(setNumberOfObjectsToDestroy != null){
	           setNumberOfObjectsToDestroy(destructibleCount);
	        }	
			
			if(!addedBuffer){
				
				// ensure the screen gets filled up since most levels will be 20 wide only
				Globals.addBufferBlocksIfNecessary(components, '-');
				
				
			}
		
		
	
	}
	
	
	// fill level with new randomly generated one
	public void regenerateEndless() {
		
		if(endlessRoomNumberTitle != null){
			endlessRoomNumber++;
			if(Globals.customMode){
				endlessRoomNumberTitle.text = "Practice Room " + endlessRoomNumber;
			}
			else{
				endlessRoomNumberTitle.text = "Endless Room " + endlessRoomNumber;
			}
		}
		// clean up first 
		Globals.regeneratingEndless = true;
		// clear all pause menu beginnings
		if(setRegenerating != null){
            setRegenerating(true);
       	}
		for(int i = 0; i < levelObjects.Length; i++){
			if(levelObjects[i] != null){
				levelObjects[i].SetActive(false);
				GameObject.Destroy(levelObjects[i]);
			}
		}
		if(setRegenerating != null){
            setRegenerating(false);
       	}
		// and then restart
		Globals.regeneratingEndless = false;
		Level level = (Level)GetComponent("Level");
		buildLevel(level.generateRandomLevel());
		
		
	}
	
	// helper function to keep track of what instance has what
	void setLevelObject(int arrayPos, GameObject gameObject){
		// object with upset the 0th position (with an advertising space) in the item array
		if(arrayPos > 0) {
			levelObjects[arrayPos] = gameObject;
		}
	}
}
