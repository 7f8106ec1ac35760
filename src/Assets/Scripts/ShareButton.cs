/*
 * Labels itself by whether the edited room already has a shared ID, and on click saves the room,
 * then raises shareRoom with its number.
 */
using UnityEngine;

public class ShareButton : MonoBehaviour {
	
	public delegate string builtRoomStringHandler();
	public delegate void shareRoomHandler(int roomNum);
	
	void Start() {
		GUIText guiText = GetComponent<GUIText>();
		if(guiText != null) {
			// A shared ID of zero means not yet shared, so the label reads Share.
			if(BuiltRooms.getSharedRoomID(BuilderGlobals.currentlyEditingRoom, false) != 0) {
				guiText.text = "Update Share";
			}
			else {
				guiText.text = "Share";
			}
		}
	}
	
	public void OnMouseUp() {
		//save first
		BuiltRooms.saveRoomString(BuilderGlobals.currentlyEditingRoom, getRoomString(), BuilderGlobals.currentRoomTitle, false);
		
		// The room is saved before shareRoom fires, so handlers see the latest string.
		if(shareRoom != null) {
			shareRoom(BuilderGlobals.currentlyEditingRoom);
		}
	}
	
	public static event shareRoomHandler shareRoom;
	public static event builtRoomStringHandler getRoomString;
}
