using UnityEngine;

public class StartLevelButton : MonoBehaviour {
	
	public delegate void menuMusicHandler();
	public static event menuMusicHandler stopMenuMusic;
	
	public delegate void musicTransHandler();
	public static event musicTransHandler playTransition;
				
	// Use this for initialization
	public void Start () {
		Time.timeScale = 0.0f;
		
		Globals.levelStatus = "start_level";
	}
  
	public void OnMouseUp () {
		//play transition through event
		if (playTransition != null){
			playTransition();
		}
	
		//stop menu music through event
		if (stopMenuMusic != null){
			stopMenuMusic();
		}
	
		//kill parent		
		GameObject parent = transform.parent.gameObject;		
		parent.SetActive(false);
	}
}
