/*
 * While enabled, listens to Score's countdown event and sets this object's z to 0 while seconds
 * remain, or to -20 at zero or below.
 */
using UnityEngine;

public class MultiplierCountdownTimer : MonoBehaviour {
	void OnEnable() {
		Score.setCountdown += setCountdown;
	}
	
	void OnDisable() {
		Score.setCountdown -= setCountdown;
	}

	public void setCountdown (int secondsLeft) {
		Vector3 pos = gameObject.transform.position;
		if (secondsLeft > 0) {
			pos.z = 0;
		} else {
			pos.z = -20;
		}
		gameObject.transform.position = pos;
	}

}
