/*
 * Raises the static resumeGame event when a mouse click on this object is released.
 */
using UnityEngine;

public class ResumeButton : MonoBehaviour {
			
	public delegate void resumeGameHandler();
	
	public static event resumeGameHandler resumeGame;
	
	public void OnMouseUp () {
		if (resumeGame != null){
			resumeGame();
		}
	
	}
}
