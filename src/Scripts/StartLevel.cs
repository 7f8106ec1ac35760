using UnityEngine;

public class StartLevel : MonoBehaviour {
	
	public GameObject pauseButton;
		
	public delegate void musicHandler(string action);
	public static event musicHandler setPlayback;
	
	public void OnDisable () {
		pauseButton.SetActive(true);
		
		//this should tell the level that setup is done
		Globals.levelStatus = "just_clicked_start";

		Time.timeScale = 1.0f;
		
		if (setPlayback != null){
			setPlayback("play");
		}
	}
}
