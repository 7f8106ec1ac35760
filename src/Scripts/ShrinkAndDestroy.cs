/*
 * Shrinks the object uniformly from scale 1 by 3 per second and destroys it once the scale drops
 * below 0.2, which takes about 0.27 seconds.
 */
using UnityEngine;

public class ShrinkAndDestroy : MonoBehaviour {
	
	float minSize = .2f;
	float growthRate = 3.0f;
	float scale = 1.0f;
	
	void Update () {
		transform.localScale = Vector3.one * scale;
		scale -= growthRate * Time.deltaTime;
		if (scale < minSize){
			Destroy (gameObject);
		}
	}
}
