/*
 * Toggles pausing when this object is clicked or ResumeButton raises resumeGame. Each toggle swaps
 * the sprite, the time scale, the pause menu and the shared level and popup flags, then raises
 * pauseGame and hidePopup. The paused field holds the state from before the toggle until the final
 * line flips it.
 */
using UnityEngine;

public class Pause : MonoBehaviour {
	public bool paused;
	public Sprite unpausedSprite;
	public Sprite pausedSprite;
	public AudioClip pauseSound;
	public AudioClip unpauseSound;
	public GameObject pauseMenu;
	
	public delegate void pauseGameHandler(bool paused);
	public delegate void musicHandler(string action);
	public delegate void buildingPopupHandler ();
	
	public static event pauseGameHandler pauseGame;
	public static event musicHandler setPlayback;
	public static event buildingPopupHandler hidePopup;
	
	void OnEnable() {
		ResumeButton.resumeGame += resume;
	}
	
	void OnDisable() {
		ResumeButton.resumeGame -= resume;
	}

	public void OnMouseDown () {
		pause();
	}
	
	public void pause () {
		SpriteRenderer renderer = GetComponent<SpriteRenderer>();
		if (paused) {
			// Invoke counts scaled time, which is set back to 1 a few lines below, so the popup
			// flags clear a quarter second after resuming.
			Invoke("popupCloseSetting", 0.25f);
			Globals.levelStatus = "ball_just_destroyed";
			renderer.sprite = unpausedSprite;
			Time.timeScale = 1;
			pauseMenu.SetActive(false);
			
		} else {
			BuilderGlobals.popUpShowing = true;
			BuilderGlobals.popupStatus = "showing";
			Globals.levelStatus = "paused";
			AudioSource.PlayClipAtPoint(pauseSound, gameObject.transform.position);
			renderer.sprite = pausedSprite;
			Time.timeScale= 0;
			pauseMenu.SetActive(true);
		}
		// Listeners get the old value of paused: true when resuming and false when pausing.
		if (pauseGame != null) {
			pauseGame(paused);
		}
		if (hidePopup != null) {
			hidePopup();
		}
		paused = !paused;
	}
	
	void resume () {
		pause();
	}
	
	public void popupCloseSetting () {
		BuilderGlobals.popupStatus = "is_closing";
		BuilderGlobals.popUpShowing = false;
	}
}
