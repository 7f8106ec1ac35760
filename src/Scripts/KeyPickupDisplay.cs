/*
 * Moves the key pickup to z 0 when a door unlocks, and to z 10 at start and on an endless restart.
 */
using UnityEngine;

public class KeyPickupDisplay : MonoBehaviour {
	
	void OnEnable()
	{
		// These subscriptions are removed in OnDisable, so a disabled object gets no events.
		UnlockDoor.unlockDoor += showKeyPickup;
		LevelOver.endlessRestart += hideKeyPickup;
	}
	
	void OnDisable()
	{	
		UnlockDoor.unlockDoor -= showKeyPickup;
		LevelOver.endlessRestart -= hideKeyPickup;
	}
	
	void Start () 
	{
		hideKeyPickup();
	}
	
	void showKeyPickup()
	{
		Vector3 pos = gameObject.transform.position;
		pos.z = 0;
		gameObject.transform.position = pos;
	}
	
	void hideKeyPickup()
	{
		Vector3 pos = gameObject.transform.position;
		pos.z = 10;
		gameObject.transform.position = pos;
	}	
}
