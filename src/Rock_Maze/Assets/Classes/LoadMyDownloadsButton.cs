/*
 * Click sets level type "shared" and opens room selection.
 */
using UnityEngine;

public class LoadMyDownloadsButton : MonoBehaviour {
	
	public void OnMouseUp() {
		Globals.levelType = "shared";
		
		Application.LoadLevel("build_room_selection");
	}
}
