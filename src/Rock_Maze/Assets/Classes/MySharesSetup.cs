/*
 * Lists the rooms the player has shared. Start draws a background grid using Level's block map,
 * then raises getMyData. The reply arrives through ShareConnector.notifyOfResult in fillContent.
 * fillContent splits it into '&'-separated records of 'id|title|rating|downloads' and creates one
 * button per record, setting its ID, title, download count and star image. All buttons are passed
 * to the pagination base class with one per page.
 */
using UnityEngine;
using System.Collections.Generic;

public class MySharesSetup : PaginationSetup {
	
	public static event myDataHandler getMyData;
 	public delegate void myDataHandler();
	
	public GameObject roomSelectButton;
 	/// <summary>
 	/// Indexed by a room's rating, and ratings past the end use the last texture.
 	/// </summary>
 	public Texture[] starTextures;

 	void OnEnable () {
 	    // The event is shared, so fillContent ignores replies whose share type is not "my_data".
 	    ShareConnector.notifyOfResult += fillContent;
 	}

 	void OnDisable () {
 	    ShareConnector.notifyOfResult -= fillContent;
 	}
	
	void Start () {
		showLevelBackground();
		fetchMyData();
	}
	
	void fetchMyData () {
		//get share numbers
		if (getMyData != null) {
			getMyData();
		}
	}
		
	/// <summary>
	/// Must hold at least xGrids * yGrids characters, because showLevelBackground indexes it for
	/// every cell.
	/// </summary>
	string backgroundSetupString() {
		//empty blocks around outside to make things pretty
		return "------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------";
	}

    void showLevelBackground() {
		
        // Requires a Level component on the same GameObject. The '-' character must be in its map
        // for any tile to appear.
        Level levelInstance = (Level) GetComponent("Level");
		
        Dictionary<char, GameObject> components = levelInstance.getComponentMap();
        string levelValues = backgroundSetupString();
        
        GameObject genericBlock = null;
        
        for (int x = 0; x < Globals.xGrids; x++) {
            for (int y = 0; y < Globals.yGrids; y++) {
                
                int index = y * Globals.xGrids + x;
                char currentValue = levelValues[index];
               
                if (components.TryGetValue(currentValue, out genericBlock)) {
                    GameObject current_tile;
                    current_tile = Instantiate(genericBlock, Globals.levelGridPosition(x, y), genericBlock.transform.rotation) as GameObject;
                    current_tile.SetActive(true);
                }
            }
        }
		
		Globals.addBufferBlocksIfNecessary(components, '-');
		
    }
	
	void fillContent (string shareType, string result) {
		if (result != "false") {
 			if (shareType == "my_data") {
				string[] roomData = null;
                int[] ids = null;
                string[] titles = null;
                int[] ratings = null;
				int[] downloads = null;
				
                // An empty reply leaves ids null, so showLevelSelectButtons returns without
                // creating buttons.
                if (result != string.Empty) {
                    roomData = result.Split('&');
                    
                    ids = new int[roomData.Length];
                    titles = new string[roomData.Length];
                    ratings = new int[roomData.Length];
					downloads = new int[roomData.Length];
                    
                    for (int i = 0; i < roomData.Length; i++){
                        string[] thisRoomData = roomData[i].Split('|');
						
						// A record without exactly four fields keeps its slot, with id 0, a null
						// title, rating 0 and 0 downloads, and still gets a button. For example,
						// "12|Cave|3|40&bad" produces two buttons.
						if (thisRoomData.Length != 4) {
							continue;
						}
						
						// A failed parse writes 0 into the slot.
						int.TryParse(thisRoomData[0], out ids[i]);
                        titles[i] = thisRoomData[1];
                        int.TryParse(thisRoomData[2], out ratings[i]);
						int.TryParse(thisRoomData[3], out downloads[i]);
                    }
                }
				
    			showLevelSelectButtons(ids, titles, ratings, downloads);
 			}
		}
	}

    void showLevelSelectButtons(int[] ids, string[] titles, int[] ratings, int[] downloads) {
		if (ids == null) {
			return;
		}
		
		int numPerPage = 1;
		setThisPerPage(numPerPage);
		
        float xBase = 0.2f;
        float yBase = 0.4f;
        
        int levelSetLength = ids.Length;
        GameObject[] objects = new GameObject[levelSetLength];
        
        float x = 0.5f;
        float y = yBase;
		
		Transform tempTransform = null;
		GUIText roomText;
		GUITexture starTexture;
		
        GameObject thisButton = null;
        for (int i = 0; i < levelSetLength; i++) {
            
			// Every button is placed at the same point, and the pagination set receives them all.
			x = (.5f);
			y = (.5f);
			
            Vector3 buttonPosition = new Vector3(x, y, 0);
            thisButton = Instantiate(roomSelectButton, buttonPosition, Quaternion.identity) as GameObject;
			
			ExternalRoomID externalRoomID = thisButton.GetComponent<ExternalRoomID>();
			// The room's ID is stored on the button's ExternalRoomID component.
			externalRoomID.externalRoomID = ids[i];
			
            tempTransform = thisButton.transform.FindChild("BuildRoomTitleText");
            roomText = (GUIText)tempTransform.GetComponent("GUIText");
            roomText.text = titles[i];
			
			tempTransform = thisButton.transform.FindChild("DownloadedText");
			roomText = (GUIText)tempTransform.GetComponent("GUIText");
            roomText.text = "Downloads\n" + downloads[i];
			
			tempTransform = thisButton.transform.FindChild("BuildRoomStarsEarned");
			starTexture = (GUITexture)tempTransform.GetComponent("GUITexture");
			int starIndex = ratings[i];
			// With 5 textures, a rating of 7 is shown with texture index 4.
			if (starIndex >= starTextures.Length) {
				starIndex = starTextures.Length - 1;
			}
            starTexture.texture = starTextures[starIndex];
			
			objects[i] = thisButton;
        }
		
		setThisPaginationContent(objects);
    }
	
}
