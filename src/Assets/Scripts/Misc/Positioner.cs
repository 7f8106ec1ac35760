/*
 * Moves its object once, on Start, to Globals.levelGridPosition of the configured grid
 * coordinates.
 */
using UnityEngine;

public class Positioner : MonoBehaviour {
	public float xPos;
	public float yPos;
	public float zPos = 1;
	public bool screenToWorld = true;
	
	void Start () {
		gameObject.transform.position = Globals.levelGridPosition(xPos, yPos, zPos, screenToWorld);
	}
}
