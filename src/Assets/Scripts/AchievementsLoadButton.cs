/*
 * Loads the achievements scene when a click on this object is released.
 */
using UnityEngine;

public class AchievementsLoadButton : MonoBehaviour {

	public void OnMouseUp () {
		Application.LoadLevel("achievements");
	}
}
