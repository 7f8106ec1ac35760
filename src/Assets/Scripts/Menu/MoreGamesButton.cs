/*
 * Releasing a click on this object's collider loads the "more_games" scene.
 */
using UnityEngine;

public class MoreGamesButton : MonoBehaviour {
	public void OnMouseUp() {
		Application.LoadLevel("more_games");
	}
}
