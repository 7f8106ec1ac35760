/*
 * Shows community rooms fetched by ShareConnector as paginated room cards over a background grid.
 * Start picks the layout from Globals.communitySearchType: "top" shows the title and the type
 * switcher and raises getTopRooms with "rated", and any other value shows the search box and
 * buttons. Results arrive later through ShareConnector.notifyOfResult into fillContent, which
 * parses them and rebuilds the pages. Rooms already in the downloaded list hide their download
 * button and bind the card's PlayBuiltButton to the local room number; other rooms bind
 * DownloadAndPlay to the shared ID.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CommunitySearchSetup : PaginationSetup {
	
	public GameObject roomSelectButton;
	public Texture[] starTextures;
	
	public GameObject title;
	
	public GameObject searchTextBox;
	public GameObject searchButton;
	public GameObject randomButton;
	public GameObject nextSearchType;
	
	public delegate void topRoomHandler(string type);
	public static event topRoomHandler getTopRooms;
	
	void OnEnable() {
		// Subscribing here lets results that arrive after Start still reach fillContent.
		ShareConnector.notifyOfResult += fillContent;
	}
	
	void OnDisable() {
		ShareConnector.notifyOfResult -= fillContent;
	}
	
	void Start() {	
		
		showLevelBackground();
		if ( Globals.communitySearchType == "top" ) {
			searchTextBox.SetActive(false);
			searchButton.SetActive(false);
			randomButton.SetActive(false);
			title.SetActive(true);
			nextSearchType.SetActive(true);
			
			this.fetchTopRooms();
		}
		else {
			searchTextBox.SetActive(true);
			searchButton.SetActive(true);
			randomButton.SetActive(true);
			title.SetActive(false);
			nextSearchType.SetActive(false);
		}
	}
	
	private void fetchTopRooms() {
		// No request is raised when nothing subscribes.
		if ( getTopRooms != null ) {
			getTopRooms("rated");
		}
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
				int position = j * Globals.xGrids + i;
				char blockIn = setupString[position];
				if (componentMap.TryGetValue(blockIn, out newBlock)) {
					GameObject theBlock = (GameObject)Instantiate( newBlock, Globals.levelGridPosition(i, j, 1.0f), newBlock.transform.rotation );
					theBlock.SetActive(true);
				}
			}
		}
		
		Globals.addBufferBlocksIfNecessary(componentMap, '-');	//for background
	}
	
	//this is the responder fo when the search results return
	private void fillContent(string shareType, string result) {
		// A result of "false" is ignored, and the current pages stay as they are.
		if ( result != "false" ) {
			if ( shareType == "rated" || shareType == "downloaded" || shareType == "created" || shareType == "modified" || shareType == "search" || shareType == "random" ) {
				// Share types not listed here are ignored; listed types clear the old cards before
				// rebuilding.
				clearThisPaginationContent();
				
				//setup the title text
				GUIText titleText = title.GetComponent<GUIText>();
				if ( shareType == "rated" ) {
					titleText.text = "Top Rated";
				}
				else if ( shareType == "downloaded" ) {
					titleText.text = "Most Downloaded";
				}
				else if ( shareType == "created" ) {
					titleText.text = "Recently Created";
				}
				else if ( shareType == "modified" ) {
					titleText.text = "Recently Updated";
				}
				else if ( shareType == "search" || shareType == "random" ) {
					// Search and random results hide the title instead of naming a category.
					titleText.gameObject.SetActive(false);
				}
				
				string[] roomData = null;
				int[] ids = null;
				string[] titles = null;
				int[] ratings = null;
				
				//fill ids, titles, and ratings
				if ( result != "" ) {
					// Records are split by '&' and fields by '|' as id|title|rating; e.g.
					// "12|Maze|3&7|Box|5" gives ids 12 and 7 with ratings 3 and 5.
					roomData = result.Split('&');
					ids = new int[roomData.Length];
					titles = new string[roomData.Length];
					ratings = new int[roomData.Length];
					
					for ( int i = 0; i < roomData.Length; i++ ) {
						string[] thisRoomData = roomData[i].Split('|');
						// A record without exactly three fields keeps its slot with id 0, a null
						// title and rating 0, so the three arrays stay aligned.
						if ( thisRoomData.Length != 3 ) continue;
						// A failed parse leaves 0.
						int.TryParse(thisRoomData[0], out ids[i]);
						titles[i] = thisRoomData[1];
						int.TryParse(thisRoomData[2], out ratings[i]);
					}
				}
				
				showLevelSelectButtons(ids, titles, ratings);
			}
		}
	}

	private void showLevelSelectButtons(int[] ids, string[] titles, int[] ratings) {
		
		if ( ids == null ) {
			return;
		}
		
		int numPerPage = 1;
		setThisPerPage(numPerPage);
		
		float xBase = 0.2f;
		float yBase = 0.4f;
		
		int numberOfBuiltRooms = ids.Length;
		
		int numButtonsToMake = numberOfBuiltRooms;
		
		GameObject[] selectionButtons = new GameObject[numButtonsToMake];
		
		float xCurrent = 0.5f;	//currently always 0.5
		float yCurrent = yBase;
		
		GameObject newLevelButton = null;
		
		ArrayList downloadedIDs = BuiltRooms.getDownloadedIDs();
		
		for ( short i = 0; i < numberOfBuiltRooms; i++ ) {
			
			//mac issue: without recalculating this every time our buttons become weird
			xCurrent = 0.5f;
			yCurrent = 0.5f;
			
			Vector3 buttonPosition = new Vector3( xCurrent, yCurrent, 0.0f );
			
			newLevelButton = (GameObject)Instantiate( roomSelectButton, buttonPosition, Quaternion.identity );
			
			PlayBuiltButton builtButton = newLevelButton.GetComponent<PlayBuiltButton>();
			ExternalRoomID externalRoomID = newLevelButton.GetComponent<ExternalRoomID>();
			externalRoomID.externalRoomID = ids[i];
			
			Transform titleChildTransform = newLevelButton.transform.FindChild("BuildRoomTitleText");
			GUIText titleGuiText = (GUIText)titleChildTransform.GetComponent("GUIText");
			
			titleGuiText.text = titles[i];
			
			//setup the play/download buttons first
			Transform playButtonTransform = newLevelButton.transform.FindChild("PlayButton");
			Transform playTextTransform = playButtonTransform.transform.FindChild("PlayText");
			
			Transform downloadTextTransform = newLevelButton.transform.FindChild("DownloadedText");
			// ArrayList.Contains compares with Equals, so the int ID matches the boxed ints stored
			// by getDownloadedIDs.
			if ( downloadedIDs.Contains(ids[i]) ) {
				playButtonTransform.gameObject.SetActive(false);
				// This is -1 when no stored shared room has this shared ID.
				builtButton.roomNum = BuiltRooms.getLocalIDForDownloadedRoom(ids[i], true);
			}
			//the room is downloadable, so we're going to give this thing a downloadable ID
			else {
				downloadTextTransform.gameObject.SetActive(false);
				
				DownloadAndPlay download = playButtonTransform.GetComponent<DownloadAndPlay>();
				download.sharedRoomID = ids[i];
				
				download = playTextTransform.GetComponent<DownloadAndPlay>();
				download.sharedRoomID = ids[i];
				
				// Rooms that are not stored locally get roomNum -1.
				builtButton.roomNum = -1;
			}
			
			Transform starTransform = newLevelButton.transform.FindChild("BuildRoomStarsEarned");
			GUITexture texture = (GUITexture)starTransform.GetComponent("GUITexture");
			// Ratings from the result are capped at the last star texture, in the same way as
			// stored stars.
			int starsEarned = ratings[i];
			if ( starsEarned >= starTextures.Length ) {
				starsEarned = starTextures.Length - 1;
			}
			texture.texture = starTextures[starsEarned];
			
			selectionButtons[i] = newLevelButton;
		}
		
		setThisPaginationContent(selectionButtons);
		
		//if we just edited or played a level, go to it's page
		if ( Globals.lastLevelPlayed > numPerPage ) {
			setThisCurrentPage((Globals.lastLevelPlayed - 1) / numPerPage);
		}
		//otherwise if we had just deleted, go to that page
		else if ( BuilderGlobals.lastRoomDeleted > numPerPage ) {
			setThisCurrentPage((BuilderGlobals.lastRoomDeleted - 1) / numPerPage);
		}
	}
}
