/*
 * Click sets shared level type and "top" community search type.
 */
using UnityEngine;

public class LoadTopRoomsButton : MonoBehaviour {
	
	public void OnMouseUp() {
		
		Globals.levelType = "shared";
		Globals.communitySearchType = "top";
		Application.LoadLevel("community_top");
	}
	
}
