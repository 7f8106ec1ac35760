/*
 * Holds an external room ID on a game object for other scripts to read.
 */
using UnityEngine;

public class ExternalRoomID : MonoBehaviour {
	
	public int externalRoomID;
	
}
