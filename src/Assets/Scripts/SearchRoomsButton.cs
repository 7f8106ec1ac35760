/*
 * On mouse release, raises the static searchRooms event with the linked text box's current text,
 * if anything subscribed.
 */
using UnityEngine;

public class SearchRoomsButton : MonoBehaviour {
	
	public SearchRoomsTextBox searchTextBox;
    public delegate void searchRoomsHandler(string text);
	
	void OnMouseUp() {
		if(searchRooms != null) {
			searchRooms(searchTextBox.searchString);
		}
	}
	
	public static event searchRoomsHandler searchRooms;
}
