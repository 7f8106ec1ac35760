/*
 * One clickable tile in the block picker, bound to a single level character. Clicking a tile whose
 * limit isn't reached stores its character in BuilderGlobals.currentlySelectedChar and raises
 * hidePopup, which every tile and the popup hear. It also raises notifyOfSelection, which makes
 * every tile redraw its alpha so that only the selected tile is opaque. Limits come from
 * BuilderGlobals counters: key blocks K, J, Y and G allow one, '?' and '!' allow one each, and
 * '*', W, E and Q share a cap of five.
 */
using UnityEngine;

public class BlockTypeSelector : MonoBehaviour {
	
	public char character = ' ';
	private bool isShowing = true;
	
	private bool isLimited;
	
	public delegate void buildingPopupHandler();
	public static event buildingPopupHandler hidePopup;
	
	public delegate void blockSelectionHandler();
	public static event blockSelectionHandler notifyOfSelection;
	
	void OnEnable() {
		// The tile subscribes to its own static events, so a click on one tile reaches every
		// enabled tile.
		hidePopup += hideSelf;
		BlockPopupShow.hidePopup += hideSelf;
		notifyOfSelection += showSelection;
		BlockPopupShow.showPopup += showSelf;
		Pause.hidePopup += hideSelf;
		BlockSelection.notifyOfLimits += notifyOfLimits;
	}
	
	void OnDisable() {
		hidePopup -= hideSelf;
		BlockPopupShow.hidePopup -= hideSelf;
		notifyOfSelection -= showSelection;
		BlockPopupShow.showPopup -= showSelf;
		Pause.hidePopup -= hideSelf;
		BlockSelection.notifyOfLimits -= notifyOfLimits;
	}
	
	public void Start() {
		// Sets the starting alpha from whatever character is already selected.
		showSelection();
	}

	public void OnMouseDown() {
		if ( !hasHitLimit() ) {
			BuilderGlobals.currentlySelectedChar = character;
			if ( hidePopup != null ) {
				hidePopup();
			}
			if ( notifyOfSelection != null ) {
				notifyOfSelection();
			}
			popupCloseSetting();
		}
	}
	
	public void popupCloseSetting() {
		BuilderGlobals.popupStatus = "is_closing";
		BuilderGlobals.popUpShowing = false;
	}
	
	public void hideSelf() {
		// Uses the same paired 10-unit off-screen move as the popup, guarded by isShowing.
		if ( isShowing ) {
			Vector3 newPosition = gameObject.transform.position;
			newPosition.x += 10;
			newPosition.y += 10;
			gameObject.transform.position = newPosition;
		}
		isShowing = false;
	}
	
	public void showSelf() {
		if ( !isShowing ) {
			Vector3 newPosition = gameObject.transform.position;
			newPosition.x -= 10;
			newPosition.y -= 10;
			gameObject.transform.position = newPosition;
		}
		isShowing = true;
	}
	
	public void showSelection() {
		GUITexture texture = GetComponent<GUITexture>();
		Color newColor = texture.color;
		// The selected tile is drawn at full alpha and the others at 0.1.
		if ( character == BuilderGlobals.currentlySelectedChar ) {
			newColor.a = 1.0f;
		}
		else {
			newColor.a = 0.1f;
		}
		texture.color = newColor;
	}
	
	public void notifyOfLimits() {
		// The tile prefab needs a child named BlockNotAvailable; without it, FindChild returns
		// null and reading .gameObject throws.
		GameObject notAvailable = transform.FindChild("BlockNotAvailable").gameObject;
		
		if ( character == 'K' || character == 'J' || character == 'Y' || character == 'G' ) {
			if ( BuilderGlobals.numberOfKeys >= 1 ) {
				notAvailable.SetActive(true);
				// When a limit is hit, raising notifyOfSelection makes every tile refresh its
				// alpha.
				if ( notifyOfSelection != null ) {
					notifyOfSelection();
				}
			}
			else {
				notAvailable.SetActive(false);
			}
		}
		else if ( character == '?' ) {
			if ( BuilderGlobals.numberOfEntries >= 1 ) {
				notAvailable.SetActive(true);
				if ( notifyOfSelection != null ) {
					notifyOfSelection();
				}
			}
			else {
				notAvailable.SetActive(false);
			}
		}
		else if ( character == '!' ) {
			if ( BuilderGlobals.numberOfExits >= 1 ) {
				notAvailable.SetActive(true);
				if ( notifyOfSelection != null ) {
					notifyOfSelection();
				}
			}
			else {
				notAvailable.SetActive(false);
			}
		}
		else if ( character == '*' || character == 'W' || character == 'E' || character == 'Q' ) {
			// The four star-like blocks share one counter; once numberOfStars reaches 5, every one
			// of them shows as unavailable.
			if ( BuilderGlobals.numberOfStars >= 5 ) {
				notAvailable.SetActive(true);
				if ( notifyOfSelection != null ) {
					notifyOfSelection();
				}
			}
			else {
				notAvailable.SetActive(false);
			}
		}
		else {
			notAvailable.SetActive(false);
		}
	}
	
	/// <summary>
	/// Repeats the checks in notifyOfLimits without touching the overlay; characters outside the
	/// four groups are never limited.
	/// </summary>
	private bool hasHitLimit() {
		if ( character == 'K' || character == 'J' || character == 'Y' || character == 'G' ) {
			if ( BuilderGlobals.numberOfKeys >= 1 ) {
				return true;
			}
		}
		else if ( character == '?' ) {
			if ( BuilderGlobals.numberOfEntries >= 1 ) {
				return true;
			}
		}
		else if ( character == '!' ) {
			if ( BuilderGlobals.numberOfExits >= 1 ) {
				return true;
			}
		}
		else if ( character == '*' || character == 'W' || character == 'E' || character == 'Q' ) {
			if ( BuilderGlobals.numberOfStars >= 5 ) {
				return true;
			}
		}
		return false;
	}
}
