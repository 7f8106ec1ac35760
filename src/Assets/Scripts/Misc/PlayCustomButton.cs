/*
 * On release, turns on endless and custom modes and loads the "endless" scene.
 */
using UnityEngine;

public class PlayCustomButton : MonoBehaviour {
	public void OnMouseUp () {
		Globals.endlessMode = true;
		Globals.customMode = true;
		Application.LoadLevel("endless");
	}
}
