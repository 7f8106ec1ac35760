/*
 * Unity component whose enable and mouse-release handlers both have empty bodies.
 */
using UnityEngine;

public class LoadUnlockSceneButton : MonoBehaviour {
	public void OnEnable() {
		
	}
	
	public void OnMouseUp () {
	}
}
