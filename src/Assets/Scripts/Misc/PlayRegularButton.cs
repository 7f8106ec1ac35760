/*
 * On release, resets time and global mode flags for regular levels, then opens level selection.
 */
using UnityEngine;

public class PlayRegularButton : MonoBehaviour {
	public void OnMouseUp () {
		Time.timeScale = 1;
		Globals.levelType = "regular";
		Globals.levelStatus = "start_level";
		Globals.endlessMode = false;
		Globals.customMode = false;
		Application.LoadLevel("levelselect");
	}
}
