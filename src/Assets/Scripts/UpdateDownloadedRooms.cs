/*
 * On mouse release, raises the static updateRooms event if anything subscribed.
 */
using UnityEngine;

public class UpdateDownloadedRooms : MonoBehaviour {

	public delegate void updateRoomsHandler();
	
	public void OnMouseUp() {
		if(updateRooms != null) {
			updateRooms();
		}
	}
	
	public static event updateRoomsHandler updateRooms;
	
}
