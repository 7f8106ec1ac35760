/*
 * Each click moves cyclically through rated, downloaded, created and modified and raises
 * getTopRooms with the new type; the first click gives downloaded.
 */
using UnityEngine;

public class ChangeTopResult : MonoBehaviour {

	private int searchTypeIndex = 0;
	private string[] searchTypes = new string[4]{"rated", "downloaded", "created", "modified"};
	
	public delegate void topRoomHandler(string type);
	public static event topRoomHandler getTopRooms;
	
	void OnMouseDown() {
		searchTypeIndex++;
		if ( searchTypeIndex > 3 ) {
			searchTypeIndex = 0;
		}
		
		getTopRooms(searchTypes[searchTypeIndex]);
	}
}
