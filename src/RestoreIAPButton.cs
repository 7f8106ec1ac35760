/*
 * Starts store setup on iOS when the scene loads and on Android at click time, then requests a
 * restore.
 */
using UnityEngine;

public class RestoreIAPButton : MonoBehaviour {
	
	// Use this for initialization
	void Start () 
	{
		if(Application.platform == RuntimePlatform.IPhonePlayer) PaymentHandler.init();
	}
	
	void OnMouseUp() {
		if(Application.platform == RuntimePlatform.Android) PaymentHandler.init();
		PaymentHandler.restorePuchases();
	}
}
