/*
 * Clicking raises the static randomRooms event if anything subscribes.
 */
using UnityEngine;

public class RandomRoomsButton : MonoBehaviour {
	
	public static event randomRoomsHandler randomRooms;
	public delegate void randomRoomsHandler();
	
	void OnMouseUp() {
		if (randomRooms != null) {
			randomRooms();
		}
	}
}
