/*
 * Loads the community_selection scene when its collider is clicked.
 */
using UnityEngine;

public class LoadCommunityOptionsButton : MonoBehaviour {
	
	public void OnMouseUp () {
		Application.LoadLevel("community_selection");
	}
}
