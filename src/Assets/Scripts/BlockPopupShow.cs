/*
 * A clickable builder control that toggles the block-type popup. When a block type is selected, it
 * shows that type's image and an unavailable marker once the type's placement limit is reached.
 * Popup state lives in BuilderGlobals, shared with BlockSelection, which waits out is_closing
 * before accepting grid clicks.
 */
using UnityEngine;

public class BlockPopupShow : MonoBehaviour {
	public static event buildingPopupHandler showPopup;
	public static event buildingPopupHideHandler hidePopup;
	public delegate void buildingPopupHandler();
	public delegate void buildingPopupHideHandler();
	public static event buildingBlockHandler getBlock;
	public delegate Sprite buildingBlockHandler (char block);
	public bool isCross;

	public void OnEnable()
	{
		BlockTypeSelector.notifyOfSelection += new BlockTypeSelector.blockSelectionHandler (showSelection);
	}
	
	public void OnDisable()
	{
		BlockTypeSelector.notifyOfSelection -= new BlockTypeSelector.blockSelectionHandler (showSelection);
	}
	
	/// <summary>
	/// Each click flips the shared popup flag; is_closing starts the frame countdown in
	/// BlockSelection.
	/// </summary>
	public void OnMouseDown () {
		if (!BuilderGlobals.popUpShowing) {
			if (showPopup != null)
				showPopup();
			BuilderGlobals.popUpShowing = true;
			BuilderGlobals.popupStatus = "showing";
		}
		else {
			if (hidePopup != null)
				hidePopup();
			BuilderGlobals.popUpShowing = false;
			BuilderGlobals.popupStatus = "is_closing";
		}
	}

	private void showSelection() {
		// The cross variant keeps its own image and marker.
		if (!isCross) {
			GUITexture tex = GetComponent<GUITexture>();
			if (tex) {
				// Uses the texture behind the sprite returned for the selected character.
				tex.texture = getBlock(BuilderGlobals.currentlySelectedChar).texture;
			}
			Transform unavailableTransform = this.transform.FindChild("SelectedBlockUnavailable");
			if (unavailableTransform != null) {
				unavailableTransform.gameObject.SetActive(hasHitLimit());
			}
		}
	}

	/// <summary>
	/// Same limits as BlockSelection.hasHitLimit, and the two must stay in step: one of K, J, Y or
	/// G in total, one ?, one !, and up to five of *, W, E and Q.
	/// </summary>
	private bool hasHitLimit() {
		if (BuilderGlobals.currentlySelectedChar == 'K' ||
		    BuilderGlobals.currentlySelectedChar == 'J' ||
		    BuilderGlobals.currentlySelectedChar == 'Y' ||
		    BuilderGlobals.currentlySelectedChar == 'G') {
			if (BuilderGlobals.numberOfKeys >= 1) {
				return true;
			}
		}
		else if (BuilderGlobals.currentlySelectedChar == '?') {
			if (BuilderGlobals.numberOfEntries >= 1) {
				return true;
			}
		}
		else if (BuilderGlobals.currentlySelectedChar == '!') {
			if (BuilderGlobals.numberOfExits >= 1) {
				return true;
			}
		}
		else if (BuilderGlobals.currentlySelectedChar == '*' ||
		         BuilderGlobals.currentlySelectedChar == 'W' ||
		         BuilderGlobals.currentlySelectedChar == 'E' ||
		         BuilderGlobals.currentlySelectedChar == 'Q') {
			if (BuilderGlobals.numberOfStars >= 5) {
				return true;
			}
		}
		return false;
	}
}
