/*
 * Loads the custom_setup scene when its collider is clicked.
 */
using UnityEngine;

public class LoadCustomSetupButton : MonoBehaviour {
	
	public void OnMouseUp () {
		Application.LoadLevel("custom_setup");
	}
}
