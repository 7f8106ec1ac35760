/*
 * Each click passes increment, which defaults to 1, to the linked RoomNamer's title position.
 */
using UnityEngine;

public class ChangeBuiltRoomTitle : MonoBehaviour {

	public RoomNamer roomNamer;
	public int increment = 1;
	
	public void OnMouseDown() {
		roomNamer.incrementCurrentTitlePos(increment);
	}
}
