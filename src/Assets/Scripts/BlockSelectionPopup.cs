/*
 * Builds and toggles the block picker popup. When LevelBuilder raises initializeSelectionPopup, it
 * sizes its own GUITexture to the screen and creates one blockSelection prefab for each block
 * returned through the getBlocks event. Hide and show events from BlockTypeSelector,
 * BlockPopupShow and Pause move the popup 10 units off or back onto the screen, and isShowing
 * keeps those moves paired.
 */
using UnityEngine;
using System.Collections.Generic;

public class BlockSelectionPopup : MonoBehaviour {
	
	public GameObject blockSelection;

	private bool isShowing = true;
	
	//tell everyone who is listening to get our blocks
	public delegate Dictionary<char, Sprite> buildingBlocksHandler();
	/// <summary>
	/// With several subscribers, initializeSelectionPopup receives the dictionary returned by the
	/// last one invoked.
	/// </summary>
	public static event buildingBlocksHandler getBlocks;
	
	void OnEnable() {
		BlockTypeSelector.hidePopup += hidePopup;
		BlockPopupShow.hidePopup += hidePopup;
		BlockPopupShow.showPopup += showPopup;
		Pause.hidePopup += hidePopup;
		LevelBuilder.initializeSelectionPopup += initializeSelectionPopup;
	}
	
	void OnDisable() {
		BlockTypeSelector.hidePopup -= hidePopup;
		BlockPopupShow.hidePopup -= hidePopup;
		BlockPopupShow.showPopup -= showPopup;
		Pause.hidePopup -= hidePopup;
		LevelBuilder.initializeSelectionPopup -= initializeSelectionPopup;
	}
	
	private void hidePopup() {
		// The flag makes repeated hides harmless: a second hide without a show in between moves
		// nothing, so the offset never grows past 10.
		if ( isShowing ) {
			Vector3 newPosition = gameObject.transform.position;
			newPosition.x += 10;
			newPosition.y += 10;
			gameObject.transform.position = newPosition;
		}
		isShowing = false;
	}
	
	public void showPopup() {
		if ( !isShowing ) {
			Vector3 newPosition = gameObject.transform.position;
			newPosition.x -= 10;
			newPosition.y -= 10;
			gameObject.transform.position = newPosition;
		}
		isShowing = true;
	}
	
	private void initializeSelectionPopup() {
		GUITexture texture = GetComponent<GUITexture>();
		float aspectRatio = Globals.getCurrentAspectRatio();
		Rect newPixelInset = texture.pixelInset;
		newPixelInset.width = Globals.getCurrentResolutionWidth() * 0.98f;
		newPixelInset.height = Globals.getCurrentResolutionHeight() * 0.7f;
		// Negative half-size offsets center the inset on the object's position; e.g. at 1000x600
		// the inset is 980x420 placed at (-490, -210).
		newPixelInset.x = -1.0f * (newPixelInset.width / 2.0f);
		newPixelInset.y = -1.0f * (newPixelInset.height / 2.0f);
		texture.pixelInset = newPixelInset;
		
		if ( getBlocks != null ) {
			float xBase = 0.15f;
			float yBase = 0.4f;
			float xChange = 0.0f;
			float yChange = 0.0f;
			int numBlocksFound = 0;
			
			Dictionary<char, Sprite> blocks = getBlocks();
			foreach ( KeyValuePair<char, Sprite> entry in blocks ) {
				// '-' is skipped and does not take up a slot in the grid.
				if ( entry.Key == '-' ) continue;
				// Ten columns in viewport units: block 13 lands in column 3, so x = 3/12 + 0.12 =
				// 0.37, and in row 1, so y = 0.7 - 0.1 = 0.6.
				xChange = ( (float)( numBlocksFound % 10 ) ) / 12.0f + 0.12f;
				yChange = 0.7f - ( numBlocksFound / 10 ) * 0.1f;
				
				Vector3 newPosition = new Vector3( xChange, yChange, 5.0f );
				GameObject newBlockSelection = (GameObject)Instantiate(blockSelection, newPosition, Quaternion.identity);
				GUITexture blockSelectionTexture = newBlockSelection.GetComponent<GUITexture>();
				blockSelectionTexture.texture = entry.Value.texture;
				BlockTypeSelector blockController = newBlockSelection.GetComponent<BlockTypeSelector>();
				blockController.character = entry.Key;
				
				// Runs after character is assigned, because the limit checks depend on it.
				blockController.notifyOfLimits();
				
				numBlocksFound++;
			}
		}
	}
}
