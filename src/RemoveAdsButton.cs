/*
 * Hides the button once paid; on click, Android sets up the store first, then the purchase is
 * requested.
 */
using UnityEngine;

public class RemoveAdsButton : MonoBehaviour {
	
	// Use this for initialization
	void Start () 
	{
		if(Globals.isPaidFor()) 
		{
			this.gameObject.SetActive(false);
		}
	}

	void OnMouseUp() {
		if(Application.platform == RuntimePlatform.Android) PaymentHandler.init();
		PaymentHandler.purchaseAdUnlock();
	}
}
