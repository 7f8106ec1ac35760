/*
 * Releasing a click here, or calling quitApplication directly, calls Application.Quit.
 */
using UnityEngine;

public class QuitApplicationButton : MonoBehaviour {
	public void OnMouseUp () {
		quitApplication();
	}

	public void quitApplication () {
		Application.Quit();
	}
}
