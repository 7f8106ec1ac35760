/*
 * When this object is destroyed, passes 10 seconds to addTime subscribers.
 */
using UnityEngine;

public class AddTime : MonoBehaviour {
	public static event timeHandler addTime;
	public delegate void timeHandler(int seconds);

	private void OnDestroy() {
		if (addTime != null) {
			addTime(10);
		}
	}
}
