/*
 * Ping-pongs local y, x or both between 0.3 and 1.2, taking 1.8 seconds per pass; setting isUp or
 * isRight false mirrors that range to negative values.
 */
using UnityEngine;

public class OscillatePosition : MonoBehaviour {
	public bool isHorizontal;
	public bool isVertical = true;
	public bool isRight;
	public bool isUp = true;
	
	void Update () {
		Vector3 pos = gameObject.transform.localPosition;
		if (isVertical) {
			pos.y = Mathf.PingPong(Time.time / 2, 0.9f) + 0.3f;
			if (!isUp) {
				pos.y *= -1;
			}
		}
		
		if (isHorizontal) {
			pos.x = Mathf.PingPong(Time.time / 2, 0.9f) + 0.3f;
			if (!isRight) {
				pos.x *= -1;
			}
		}
		gameObject.transform.localPosition = pos;
	}
}
