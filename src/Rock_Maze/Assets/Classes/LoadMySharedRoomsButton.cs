/*
 * Click sets level type "my_shares" and opens shared rooms.
 */
using UnityEngine;

public class LoadMySharedRoomsButton : MonoBehaviour {
	
	public void OnMouseUp() {
		Globals.levelType = "my_shares";
		
		Application.LoadLevel("my_shared_rooms");
	}
}
