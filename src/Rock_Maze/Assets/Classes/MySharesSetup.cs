using UnityEngine;
using System.Collections.Generic;

public class MySharesSetup : PaginationSetup {
	
	public static event myDataHandler getMyData;
 	public delegate void myDataHandler();
	
	public GameObject roomSelectButton;
 	public Texture[] starTextures;

 	void OnEnable () {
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
		
	string backgroundSetupString() {
		//empty blocks around outside to make things pretty
		string level1 = "------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------";
		return level1;
	}

    void showLevelBackground() {
		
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
				string[] strings = null;
                int[] ids = null;
                string[] titles = null;
                int[] ratings = null;
				int[] downloads = null;
				
                if (result != string.Empty) {
                    strings = result.Split('&');
                    
                    ids = new int[strings.Length];
                    titles = new string[strings.Length];
                    ratings = new int[strings.Length];
					downloads = new int[strings.Length];
                    
                    for (int i = 0; i < strings.Length; i++){
                        string[] strArray = strings[i].Split('|');
						
						if (strArray.Length != 4) {
							continue;
						}
						
						int.TryParse(strArray[0], out ids[i]);
                        titles[i] = strArray[1];
                        int.TryParse(strArray[2], out ratings[i]);
						int.TryParse(strArray[3], out downloads[i]);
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
		
		int lastPage = 1;
		setThisPerPage(lastPage);
		
        float xButtonStep = 0.2f;
        float yButtonStep = 0.4f;
        
        int levelSetLength = ids.Length;
        GameObject[] objects = new GameObject[levelSetLength];
        
        float x = 0.5f;
        float y = yButtonStep;
		
		Transform tempTransform = null;
		GUIText roomText;
		GUITexture starTexture;
		
        GameObject thisButton = null;
        for (int i = 0; i < levelSetLength; i++) {
            
			x = (.5f);
			y = (.5f);
			
            Vector3 buttonPosition = new Vector3(x, y, 0);
            thisButton = Instantiate(roomSelectButton, buttonPosition, Quaternion.identity) as GameObject;
			
			ExternalRoomID select = thisButton.GetComponent<ExternalRoomID>();
			select.externalRoomID = ids[i];
			
            tempTransform = thisButton.transform.FindChild("BuildRoomTitleText");
            roomText = (GUIText)tempTransform.GetComponent("GUIText");
            roomText.text = titles[i];
			
			tempTransform = thisButton.transform.FindChild("DownloadedText");
			roomText = (GUIText)tempTransform.GetComponent("GUIText");
            roomText.text = "Downloads\n" + downloads[i];
			
			tempTransform = thisButton.transform.FindChild("BuildRoomStarsEarned");
			starTexture = (GUITexture)tempTransform.GetComponent("GUITexture");
			int starIndex = ratings[i];
			if (starIndex >= starTextures.Length) {
				starIndex = starTextures.Length - 1;
			}
            starTexture.texture = starTextures[starIndex];
			
			objects[i] = thisButton;
        }
		
		setThisPaginationContent(objects);
    }
	
}
