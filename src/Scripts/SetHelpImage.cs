using UnityEngine;

public class SetHelpImage : MonoBehaviour {
	
	public Texture[] helpImages;
	
	// Use this for initialization
	void Start () {
		
		Texture texture = null;
		
		if (Globals.endlessMode && !Globals.customMode){
			
			if (helpImages.Length > 0){
				texture = helpImages[0];
			}
		} else if (Globals.levelType == "built" || Globals.levelType == "shared"){
			
			int numPics = helpImages.Length;
			
			// The integer Random.Range excludes its max, so index runs 1 to numPics-1, skipping
			// the endless image.
			int index = Random.Range(1, numPics);
			
			texture = helpImages[index];
			
		} else if (helpImages.Length > Globals.currentLevel){
			texture = helpImages[Globals.currentLevel];	//set help image to proper image, based on point to drag.
		}
		
		if (texture != null){
			GUITexture guiTexture = (GUITexture) GetComponent("GUITexture");
			guiTexture.texture = texture;	
		}
		
	}
}
