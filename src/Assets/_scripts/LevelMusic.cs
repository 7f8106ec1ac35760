/*
 * Keeps one music source and drives it from other scripts' static events: string play, stop and
 * pause requests, timer pitch changes and a one-shot transition clip. OnDisable removes exactly
 * what OnEnable adds, so the static events keep no reference to a disabled component.
 */
using UnityEngine;

public class LevelMusic : MonoBehaviour {

	public AudioSource musicPrefab;
	
	AudioSource music;
	public AudioClip transitionSound;
	
	void OnEnable() {
		StartLevel.setPlayback += setPlayback;
		Timer.setPitch += setPitch;
		LevelOver.setPlayback += setPlayback;		
		Pause.setPlayback += setPlayback;
		LevelBuilder.setPlayback += setPlayback;
		StartLevelButton.playTransition += playTransistion;
    }
 	
	void OnDisable(){
		StartLevel.setPlayback -= setPlayback;
		Timer.setPitch -= setPitch;
		LevelOver.setPlayback -= setPlayback;
		Pause.setPlayback -= setPlayback;
		LevelBuilder.setPlayback -= setPlayback;
		StartLevelButton.playTransition -= playTransistion;
    }
	
	void Start () {
		music = (AudioSource) Instantiate(musicPrefab);
	}
	
	
	public void setPlayback(string action) {
		
		// Recreates the source when a request arrives before Start or after the instance was
		// destroyed; an unrecognised action string then only creates it.
		if(music == null) {
			music = (AudioSource) Instantiate(musicPrefab);
		}
		
		if(action == "play"){
			music.Play();
		}
		else if(action == "stop"){
			music.Stop();
		}
		else if(action == "pause"){
			music.Pause();
		}
	}
	
	public void setPitch(float pitch){
		music.pitch = pitch;
	}
	
	public void playTransistion(){
		AudioSource.PlayClipAtPoint(transitionSound, gameObject.transform.position);		
	}
	
}
