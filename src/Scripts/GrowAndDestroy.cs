/*
 * Grows the object uniformly each frame by growthRate per second and destroys it once the scale
 * passes maxSize.
 */
using UnityEngine;

public class GrowAndDestroy : MonoBehaviour {

	public float maxSize = 1.5f;
	public float growthRate = 5;
	public float scale = 1;

	void Update () {
		transform.localScale = Vector3.one * scale;
		
		scale += growthRate * Time.deltaTime;
		if(scale > maxSize)
		{
			Destroy(gameObject);
		}
	}
}
