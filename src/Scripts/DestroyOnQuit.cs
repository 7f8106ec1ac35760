/*
 * Destroys its own game object when the application quits.
 */
using UnityEngine;

public class DestroyOnQuit : MonoBehaviour {
	
	void OnApplicationQuit() {
		Destroy(gameObject);
	}
}
