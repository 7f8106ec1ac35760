/*
 * Clicking opens the builder scene on this object's built room number.
 */
using UnityEngine;

public class EditBuiltRoom : MonoBehaviour {
	
	public int roomToEdit = 1;
	
	public void OnMouseUp() {
		BuilderGlobals.currentlyEditingRoom = roomToEdit;
		Globals.levelType = "built";
		
		Application.LoadLevel("builder");
	}
}
