/*
 * Forwards a click to a LoadLevel on the parent object and does nothing if there is none.
 */
using UnityEngine;

public class LoadParent : MonoBehaviour {
	
	public void OnMouseUp () {
		LoadLevel loadLevel = (LoadLevel)transform.parent.gameObject.GetComponent("LoadLevel");
		if(loadLevel != null){
			loadLevel.loadLevel();
		}
	}
}
