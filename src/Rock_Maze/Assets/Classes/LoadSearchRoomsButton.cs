/*
 * Click sets shared level type and "search" community search type.
 */
using UnityEngine;

public class LoadSearchRoomsButton : MonoBehaviour {
	
	public void OnMouseUp() {
		Globals.levelType = "shared";
		Globals.communitySearchType = "search";
		Application.LoadLevel("community_top");
	}
	
}
