using UnityEngine;

public class AdjustGUIX : MonoBehaviour {
	public bool fromLeft = true; //Should this nudge to the left or the right

	// Use this for initialization
	void Start () {
		float aspect = Globals.getCurrentAspectRatio();
		float newX = 0;
		if (aspect > 1.45f && aspect < 1.6f) {
			newX = 0.06f;
		}
		if (aspect >= 1.60f && aspect < 1.8f) {
			newX = 0.12f;
		}
		if (newX > 0) {
			if (!fromLeft) {
				newX = 0-newX;
			}
			Vector3 newVector = gameObject.transform.position;
			newVector.x += newX;
			gameObject.transform.position = newVector;
		}
	}
}
