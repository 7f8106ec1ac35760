/*
 * Cycles through roomTitles to name the room being edited. It starts from the room's saved title,
 * or the first title if that one is not in the list, and writes each choice to BuilderGlobals and
 * the GUIText.
 */
using UnityEngine;

public class RoomNamer : MonoBehaviour {
	
	public string[] roomTitles;
	private int currentTitlePos = 0;
	
	void Start() {
		string savedTitle = BuiltRooms.getRoomTitle(BuilderGlobals.currentlyEditingRoom, false);
		currentTitlePos = System.Array.IndexOf(roomTitles, savedTitle);
		if(currentTitlePos < 0) {
			currentTitlePos = 0;
		}
		showTitle();
	}
	
	public void incrementCurrentTitlePos(int increment) {
		// Adding Length keeps steps down to minus Length in range: with 3 titles, position 0 and
		// increment -1 give (0-1+3)%3 = 2.
		currentTitlePos = (currentTitlePos + increment + roomTitles.Length) % roomTitles.Length;
		showTitle();
	}
	
	private void showTitle() {
		BuilderGlobals.currentRoomTitle = roomTitles[currentTitlePos];
		GUIText guiText = GetComponent<GUIText>();
		guiText.text = BuilderGlobals.currentRoomTitle;
	}
}
