/*
 * Shows a status popup with text from the share, Facebook and Twitter connector events.
 * showPopupWithText shows or hides it directly. hideAfterNotify shows it and arms a frame counter
 * that Update uses to hide it again.
 */
using UnityEngine;

public class ConnectorStatusPopup : PopupHide {
	
	private bool hideAfterUpdate;
	private int count;
	
	void OnEnable () {
		ShareConnector.notifyOfConnection += showPopupWithText;
		ShareConnector.notifyOfConnectionAndClose += hideAfterNotify;
		ExternalShareService.notifyOfConnectionAndClose += hideAfterNotify;
		WB_Facebook.notifyOfConnectionAndClose += hideAfterNotify;
		WB_Twitter.notifyOfConnectionAndClose += hideAfterNotify;
	}
	
	void OnDisable () {
		ShareConnector.notifyOfConnection -= showPopupWithText;
		ShareConnector.notifyOfConnectionAndClose -= hideAfterNotify;
		ExternalShareService.notifyOfConnectionAndClose -= hideAfterNotify;
		WB_Facebook.notifyOfConnectionAndClose -= hideAfterNotify;
		WB_Twitter.notifyOfConnectionAndClose -= hideAfterNotify;
	}
	
	void showPopupWithText (bool show, string text = ""){
		Transform textTrans = gameObject.transform.FindChild("Text");
		GUIText textGui = textTrans.GetComponent<GUIText>();
		textGui.text = text;
		showPopup(show, "connector");
	}
	
	void hideAfterNotify (string text) {
		Transform textTrans = gameObject.transform.FindChild("Text");
		GUIText textGui = textTrans.GetComponent<GUIText>();
		textGui.text = text;
		
		showPopup(true, "connector");
		hideAfterUpdate = true;
		// Resetting the counter makes a new notification restart the full delay.
		count = 0;
	}
	void Update() {
		if (hideAfterUpdate) {
			count++;
			// count first exceeds 60 on the 61st Update after the notification, and the popup
			// hides then.
			if (count > 60) {
				count = 0;
				hideAfterUpdate = false;
				showPopup(false, "connector");
			}
		}
	}
	
	/// <summary>
	/// The popup needs no extra action when shown or hidden.
	/// </summary>
	override protected void performPopupAction(bool show) {
		//nothing required
	}
	

}
