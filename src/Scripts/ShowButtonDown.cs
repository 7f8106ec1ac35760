using UnityEngine;

public class ShowButtonDown : MonoBehaviour {

    GUITexture guiTexture;
    Color originalColor;
    Color alternateColor;
	
	//if this flag is set, the parent is assumed to have the texture ALWAYS, even if the 
	//script attached is on a child...
	public bool getParentAlways = false;
	
	// Use this for initialization
	void Start () {
	  guiTexture = GetComponent<GUITexture>();
	  
	  if (getParentAlways){
		guiTexture = transform.parent.gameObject.GetComponent<GUITexture>();
		
        originalColor = guiTexture.color;
        alternateColor = new Color(0.3f, 0.3f, 0.3f, 1.0f);
	  }
	  else if (guiTexture != null){
        originalColor = guiTexture.color;
        alternateColor = new Color(0.3f, 0.3f, 0.3f, 1.0f);	  
	  }else {
	  	 GUIText guiText = GetComponent<GUIText>();
		 
		 if (guiText != null){
			guiTexture = transform.parent.gameObject.GetComponent<GUITexture>();
			
			originalColor = guiTexture.color;
	        alternateColor = new Color(0.3f, 0.3f, 0.3f, 1.0f);
		 }
	  }	
	}
	
    void OnMouseDown(){
		if (guiTexture != null){
	        guiTexture.color = alternateColor;
		}
    }

    void OnMouseUp(){
		if (guiTexture != null){
        		guiTexture.color = originalColor;
		}
    }
}
