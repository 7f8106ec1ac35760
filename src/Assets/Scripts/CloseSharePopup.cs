/*
 * Clicking closes the share popup through PopupDismisser.
 */
using UnityEngine;

public class CloseSharePopup : PopupDismisser {

	public void OnMouseUp() {
		callSetPopup(false, "share");
	}
}
