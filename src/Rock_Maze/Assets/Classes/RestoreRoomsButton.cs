/*
 * Clicking raises the static restoreRooms event when it has subscribers; otherwise nothing
 * happens.
 */
using UnityEngine;

public class RestoreRoomsButton : MonoBehaviour {
	
	public static event restoreRoomsHandler restoreRooms;
	public delegate void restoreRoomsHandler();
	
	public void OnMouseUp() {
		if (restoreRooms != null) {
			restoreRooms();
		}
	}

}
