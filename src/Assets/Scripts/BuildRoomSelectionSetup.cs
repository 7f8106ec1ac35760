/*
 * Builds the room list for either the player's built rooms or their downloaded shared rooms,
 * chosen by Globals.levelType, which is forced to "built" when it holds any other value. It fills
 * the grid with background blocks, then makes one card per stored room from BuiltRooms. Each
 * card's play, delete, share and edit or rate components are set to the 1-based room number, and
 * the card shows that room's stars. In built mode a new-room button is added at the end. The cards
 * go to PaginationSetup one per page, and the page is restored from the last played or deleted
 * room.
 */
using UnityEngine;
using System.Collections.Generic;

public class BuildRoomSelectionSetup : PaginationSetup {
	
	public GameObject roomSelectButton;
	public GameObject newRoomButon;
	public Texture[] starTextures;
	
	private bool shared;
	
	public GameObject updateButton;
	
	void Start() {
		if ( Globals.levelType != "shared" && Globals.levelType != "built" ) {
			Globals.levelType = "built";
		}
		if ( Globals.levelType == "shared" ) {
			shared = true;
			// Setting lastLevelPlayed to -1 in shared mode means no title is highlighted and the
			// page is not restored from it.
			Globals.lastLevelPlayed = -1;
			updateButton.SetActive(true);
		}
		else {
			shared = false;
			updateButton.SetActive(false);
		}
		
		showLevelBackground();
		showLevelSelectButtons();
	}

	private string backgroundSetupString() {
		string setupString = "";
		
		// Builds an all-background layout with one '-' per cell, read in row-major order below.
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
				// Row-major index: cell (i=3, j=2) in a grid 21 cells wide is 2*21 + 3 = 45.
				int position = j * Globals.xGrids + i;
				char blockIn = setupString[position];
				// Characters with no prefab in the component map are skipped.
				if (componentMap.TryGetValue(blockIn, out newBlock)) {
					GameObject theBlock = (GameObject)Instantiate( newBlock, Globals.levelGridPosition(i, j, 1.0f), newBlock.transform.rotation );
					theBlock.SetActive(true);
				}
			}
		}
		
		Globals.addBufferBlocksIfNecessary(componentMap, '-');	//for background
	}
	
	private void showLevelSelectButtons() {
		
		int numPerPage = 1;
		// One card per page, so the page index equals the room number minus one.
		setThisPerPage(numPerPage);
		
		float xBase = 0.2f;
		float yBase = 0.4f;
		
		int numberOfBuiltRooms = BuiltRooms.getNumberOfBuiltRooms(shared);
		
		int numButtonsToMake = numberOfBuiltRooms;
		// Built mode reserves one more slot for the new-room button.
		if ( !shared ) {
			numButtonsToMake = numButtonsToMake + 1;
		}
		
		GameObject[] selectionButtons = new GameObject[numButtonsToMake];
		
		float xCurrent = 0.5f;	//currently always 0.5
		float yCurrent = yBase;
		
		GameObject newLevelButton = null;
		EditBuiltRoom editBuiltRoom = null;
		ShareRoom shareRoom = null;
		RateRoom rateRoom = null;
		
		// i starts at 0, but every component gets i + 1 because stored room keys start at 1.
		for ( short i = 0; i < numberOfBuiltRooms; i++ ) {
			
			//mac issue: without recalculating this every time our buttons become weird
			xCurrent = 0.5f;
			yCurrent = 0.5f;
			
			Vector3 buttonPosition = new Vector3( xCurrent, yCurrent, 0.0f );
			
			newLevelButton = (GameObject)Instantiate( roomSelectButton, buttonPosition, Quaternion.identity );
			
			//the edit text, edit button
			Transform editControlTransform = newLevelButton.transform.FindChild("EditButton");
			Transform editTextTransform = editControlTransform.transform.FindChild("EditText");
			
			//the rate text, rate button
			Transform rateControlTransform = newLevelButton.transform.FindChild("RateButton");
			Transform rateTextTransform = rateControlTransform.transform.FindChild("RateText");
			
			Transform shareControlTransform = newLevelButton.transform.FindChild("ShareButton");
			Transform shareTextTransform = shareControlTransform.transform.FindChild("ShareText");
			shareRoom = shareControlTransform.GetComponent<ShareRoom>();
			// Both the share button and its text carry a ShareRoom, so clicking either one targets
			// the same room; the rate, edit, play and delete pairs below follow the same pattern.
			shareRoom.roomToShare = i + 1;
			
			shareRoom = shareTextTransform.GetComponent<ShareRoom>();
			shareRoom.roomToShare = i + 1;
			
			//create the correct version
			if ( shared ) {
				rateRoom = rateControlTransform.GetComponent<RateRoom>();
				rateRoom.roomToRate = i + 1;
				
				rateRoom = rateTextTransform.GetComponent<RateRoom>();
				rateRoom.roomToRate = i + 1;
				
				// A shared card hides its edit button, and a built card hides its rate button, so
				// each card shows only one of the two.
				editControlTransform.gameObject.SetActive(false);
			}
			else {
				editBuiltRoom = editControlTransform.GetComponent<EditBuiltRoom>();
				editBuiltRoom.roomToEdit = i + 1;
				
				editBuiltRoom = editTextTransform.GetComponent<EditBuiltRoom>();
				editBuiltRoom.roomToEdit = i + 1;
				
				rateControlTransform.gameObject.SetActive(false);
			}
			
			Transform titleChildTransform = newLevelButton.transform.FindChild("BuildRoomTitleText");
			GUIText titleGuiText = (GUIText)titleChildTransform.GetComponent("GUIText");
			
			titleGuiText.text = BuiltRooms.getRoomTitle(i + 1, shared);
			// Highlights the room that was last played or edited.
			if ( i + 1 == Globals.lastLevelPlayed ) {
				titleGuiText.color = Color.black;
			}
			
			Transform sharedTextTransform = newLevelButton.transform.FindChild("SharedText");
			// The SharedText badge appears only on a built room that has a nonzero shared ID
			// stored under the built prefix.
			if ( shared || BuiltRooms.getSharedRoomID(i + 1, false) == 0 ) {
				sharedTextTransform.gameObject.SetActive(false);
			}
			
			Transform playButtonTransform = newLevelButton.transform.FindChild("PlayButton");
			PlayBuiltButton builtButton = playButtonTransform.GetComponent<PlayBuiltButton>();
			builtButton.roomNum = i + 1;
			
			Transform playTextTransform = newLevelButton.transform.FindChild("PlayText");
			builtButton = playTextTransform.GetComponent<PlayBuiltButton>();
			builtButton.roomNum = i + 1;
			
			Transform deleteButtonTransform = newLevelButton.transform.FindChild("DeleteButton");
			ShowDeletePopup deleteButton = deleteButtonTransform.GetComponent<ShowDeletePopup>();
			deleteButton.roomToDelete = i + 1;
			
			Transform deleteIconTransform = newLevelButton.transform.FindChild("DeleteIcon");
			deleteButton = deleteIconTransform.GetComponent<ShowDeletePopup>();
			deleteButton.roomToDelete = i + 1;
			
			Transform starTransform = newLevelButton.transform.FindChild("BuildRoomStarsEarned");
			GUITexture texture = (GUITexture)starTransform.GetComponent("GUITexture");
			// Stars are read from Globals by room number and capped at the last texture; e.g. with
			// 4 textures, a value of 6 shows texture 3.
			int starsEarned = Globals.getStarsEarnedForLevel( (i + 1) );
			if ( starsEarned >= starTextures.Length ) {
				starsEarned = starTextures.Length - 1;
			}
			texture.texture = starTextures[starsEarned];
			
			selectionButtons[i] = newLevelButton;
		}
		
		if ( !shared ) {
			xCurrent = 0.5f;
			yCurrent = 0.5f;
			
			Vector3 buttonPosition = new Vector3( xCurrent, yCurrent, 0.0f );
			
			newLevelButton = (GameObject)Instantiate( newRoomButon, buttonPosition, Quaternion.identity );
			
			editBuiltRoom = newLevelButton.GetComponent<EditBuiltRoom>();
			// The new-room button edits room count + 1, the next free number, and fills the extra
			// last slot.
			editBuiltRoom.roomToEdit = numberOfBuiltRooms + 1;
			
			selectionButtons[numberOfBuiltRooms] = newLevelButton;
		}
		
		setThisPaginationContent(selectionButtons);
		
		//if we just edited or played a level, go to it's page
		if ( Globals.lastLevelPlayed > numPerPage ) {
			// With one card per page, lastLevelPlayed 4 opens page 3; the > 1 guard sends room 1
			// and an unset -1 to the default page.
			setThisCurrentPage((Globals.lastLevelPlayed - 1) / numPerPage);
		}
		//otherwise if we had just deleted, go to that page
		else if ( BuilderGlobals.lastRoomDeleted > numPerPage ) {
			if ( Globals.levelType == "shared" ) {
				// Shared mode goes one page further back; e.g. after deleting shared room 4, page
				// 2 opens.
				setThisCurrentPage((BuilderGlobals.lastRoomDeleted - 1) / numPerPage - 1);
			}
			else {
				setThisCurrentPage((BuilderGlobals.lastRoomDeleted - 1) / numPerPage);
			}
		}
	}
}
