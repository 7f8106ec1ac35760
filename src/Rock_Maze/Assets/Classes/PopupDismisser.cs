/*
 * Base for buttons that show or hide popups by name through the static setPopup event.
 */
using UnityEngine;

public class PopupDismisser : MonoBehaviour {
	
	public static event popupHandler setPopup;
	public delegate void popupHandler(bool show, string popupName);
	
	protected void callSetPopup (bool show, string popupName) {
		if (setPopup != null) {
			setPopup (show, popupName);
		}
	}

}
