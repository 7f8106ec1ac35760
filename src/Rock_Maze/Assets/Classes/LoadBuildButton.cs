/*
 * Click sets level type "built" and opens room selection.
 */
using UnityEngine;

public class LoadBuildButton : MonoBehaviour {
	
	public void OnMouseUp() {
		Globals.levelType = "built";
		
		Application.LoadLevel("build_room_selection");
	}
}
