/*
 * Pulses this object's uniform scale between 0.8 and 1.0 times its starting x scale, repeating
 * about every 0.79 seconds since |sin(4t)| has period pi/4.
 */
using UnityEngine;

public class OscillateGrowAndShrink : MonoBehaviour {
	private float originalScale;
	private void Start () {
		originalScale = gameObject.transform.localScale.x;
	}
	
	void Update () {
		transform.localScale = Vector3.one*originalScale*(0.8f + Mathf.Abs(Mathf.Sin(Time.time*4))/5);
	}
}
