/*
 * Raises the static toggleSpikes event on every collision with a "ball"-tagged object.
 * ToggleToPosition listens to that event to show or hide itself.
 */
using UnityEngine;

public class SpikeToggleSwitch : MonoBehaviour {
	
	public delegate void spikeToggleHandler();
	public static event spikeToggleHandler toggleSpikes;
	
	// Use this for initialization
	void Start () {
		
	}
	
	void OnCollisionEnter2D (Collision2D collision2D) {
		if (collision2D.collider.gameObject.tag == "ball"){
			
			if (toggleSpikes != null){
				toggleSpikes();
			}
			
		}
	}
}
