/*
 * Handles a restore-purchases button. It listens to PurchaseFullGame's hideStoreButtons event only
 * while it is enabled, and it records a first click in hasClickedRestore.
 */
using UnityEngine;

public class RestorePurchases : MonoBehaviour {
	
	//the script listens for the hide store buttons event.  See PurchaseFullGame script
	
	public delegate void purchaseGameHandler();
	public delegate void hideStoreButtonsHandler();
	
	public static event purchaseGameHandler restorePurchases;
	public static event hideStoreButtonsHandler hideStoreButtons;
	
	public bool hasClickedRestore;
		
	/// <summary>
	/// Adding the handler in OnEnable and removing it in OnDisable stops the static event from
	/// keeping a reference to a disabled or destroyed instance.
	/// </summary>
	void OnEnable(){
		PurchaseFullGame.hideStoreButtons += hideButton;
	}	
	
	void OnDisable(){
		PurchaseFullGame.hideStoreButtons -= hideButton;
	}
		
	void Start () {
		hasClickedRestore = false;
		
		if (Application.platform != RuntimePlatform.Android && Application.platform == RuntimePlatform.IPhonePlayer){
		}
	}
	

	
	public void OnMouseDown(){
		// Only Start clears this flag, so repeated clicks leave it true.
		if (!hasClickedRestore){
			hasClickedRestore = true;
		}
	}
	
	void hideButton(){
	}
	
	
}
