/*
 * Raises addStar when this object is destroyed. StarTracker counts each of these as one star.
 */
using UnityEngine;

public class Star : MonoBehaviour {
	
	public delegate void starHandler();
	public static event starHandler addStar;
	
	public void OnDestroy () {
			if (addStar != null){
				addStar();
			}
	}
}
