/*
 * Each GUI pass draws an editable text field at the object's transform position, sized by its
 * GUITexture inset, and keeps the typed text in searchString.
 */
using UnityEngine;

public class SearchRoomsTextBox : MonoBehaviour {

	public string searchString;
	public GUIStyle guiStyle;
	
	private GUITexture guiTexture;
	
	void Start() {
		guiTexture = GetComponent<GUITexture>();
	}
	
	void OnGUI() {
		var leftPosition = gameObject.transform.position.x * Globals.getCurrentResolutionWidth();
		// GUI coordinates grow downward, so y is flipped: y 0.8 at height 600 gives top 120.
		var topPosition = Globals.getCurrentResolutionHeight() - (gameObject.transform.position.y * Globals.getCurrentResolutionHeight());
		Rect textFieldRect = new Rect(leftPosition, topPosition, guiTexture.pixelInset.width, guiTexture.pixelInset.height);
		searchString = GUI.TextField(textFieldRect, searchString, guiStyle);
	}
}
