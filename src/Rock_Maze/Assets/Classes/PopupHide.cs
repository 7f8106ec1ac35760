/*
 * Base for popups that hide by shifting each transform in their hierarchy 10 units up x and y, and
 * show by shifting back. Each instance listens on setPopup while enabled, reacts only to its own
 * popupName, and hides itself at Start.
 */
using UnityEngine;

public abstract class PopupHide : MonoBehaviour {

	/// <summary>
	/// Starts true so the hide at Start really moves the popup away.
	/// </summary>
	bool isShowing = true;
	public string popupName = string.Empty;

	void Start () {
		showPopup(false, popupName);
	}
	
	void OnEnable () {
		PopupDismisser.setPopup += showPopup;
	}

    void OnDisable () {
		PopupDismisser.setPopup -= showPopup;
    }
	
	protected void showPopup (bool show, string popup) {
		if (popup == popupName) {

			// Moves only on a state change, so repeated calls never push it further;
			// performPopupAction still runs on every matching call.
			if (!show && isShowing) {
				recursivelyMoveObject(gameObject.transform, show);
				isShowing = false;
			} else if (show && !isShowing) {
				recursivelyMoveObject(gameObject.transform, show);
				isShowing = true;
			}
			
			performPopupAction(show);
		}
	}
	
	void recursivelyMoveObject (Transform gameObj, bool show) {
		moveTransform(gameObj, show);

		foreach (Transform child in gameObj.transform) {
			recursivelyMoveObject(child, show);
		}
		
	}
	
	void moveTransform (Transform trans, bool show) {
		if (!show) {
			Vector3 pos = trans.position;
			pos.x = pos.x + 10;
			pos.y = pos.y + 10;
			trans.position = pos;
		} else {
			Vector3 pos = trans.position;
			pos.x = pos.x - 10;
			pos.y = pos.y - 10;
			trans.position = pos;
		}
	}
	
	abstract protected void performPopupAction(bool show);

}
