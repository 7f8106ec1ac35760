/*
 * Replaces the attached GUIText with a random entry from options at start. An empty array leaves
 * the text unchanged.
 */
using UnityEngine;

public class TitleRandomization : MonoBehaviour {
	
	public string[] options;
	
	// Use this for initialization
	void Start () {
		if (options.Length > 0){
			int rand = Random.Range(0, options.Length);
		
			GUIText guiText = (GUIText) GetComponent("GUIText");
			guiText.text = options[rand];	
		}
	}
}
