using UnityEngine;

public class SharePopup : PopupHide {
	
	//all handled by popup set
	protected override void performPopupAction(bool show) {
		
	}
}
