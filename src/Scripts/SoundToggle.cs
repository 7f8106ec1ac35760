/*
 * A sound button that flips Globals.soundOn on each press. Applying the flag sets the
 * AudioListener volume to full or zero and shows the matching icon, and Start applies whatever
 * value the flag already holds.
 */
using UnityEngine;

public class SoundToggle : MonoBehaviour {
	
	public Texture soundOn;
	public Texture soundOff;
	
	private GUITexture texture;
	
	// Use this for initialization
	void Start () {
		texture = (GUITexture) GetComponent("GUITexture");
		setSound();
	}
	
	void setSound(){
		if (Globals.soundOn){
			AudioListener.volume = 1.0f;
			texture.texture = soundOn;
		} else {
			AudioListener.volume = 0.0f;
			texture.texture = soundOff;
		}
	}
	
	public void OnMouseDown () {
		Globals.soundOn = !Globals.soundOn;
		setSound();
	}

}
