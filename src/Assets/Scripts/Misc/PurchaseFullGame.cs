/*
 * Records the first click on this unlock button in hasClickedUnlock. It also deactivates the
 * button when RestorePurchases raises hideStoreButtons.
 */
using UnityEngine;

public class PurchaseFullGame : MonoBehaviour {
	public delegate void purchaseGameHandler ();
	public delegate void hideStoreButtonsHandler ();
	public static event purchaseGameHandler purchase;
	public static event hideStoreButtonsHandler hideStoreButtons;

	public bool hasClickedUnlock;
	
	void OnEnable() {
		RestorePurchases.hideStoreButtons += hideButton;
	}
	
	void OnDisable() {
		RestorePurchases.hideStoreButtons -= hideButton;
	}
	
	void Start () {
		// Cleared on each start, so a click is only remembered for this scene instance.
		hasClickedUnlock = false;
	}

	public void OnMouseDown () {
		if (!hasClickedUnlock) {
			hasClickedUnlock = true;
		}
	}
	
	void hideButton () {
		// Deactivating runs OnDisable, which unsubscribes from RestorePurchases.
		gameObject.SetActive(false);
	}
}
