/*
 * On mouse release, notifies resetAchievements subscribers, then loads the achievements scene.
 */
using UnityEngine;

public class AchievementReset : MonoBehaviour {
	public void OnMouseUp () {
		if (resetAchievements != null) {
			resetAchievements();
		}
		Application.LoadLevel("achievements");
	}
	public static event achievementResetHandler resetAchievements;
	public delegate void achievementResetHandler ();
}
