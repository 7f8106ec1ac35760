/*
 * Sets the attached GUIText to a random line from the list that matches Globals.starsEarned.
 */
using UnityEngine;

public class StarTitleRandomization : MonoBehaviour {
	
	public string[] zeroStarOptions;
	public string[] oneStarOptions;
	public string[] twoStarOptions;
	public string[] threeStarOptions;
	public string[] fourStarOptions;
	public string[] fiveStarOptions;
	
	void Start () {
		
		string[] options = null;
		
		switch (Globals.starsEarned){
		case 0:
			options = zeroStarOptions;
			break;
		case 1:
			options = oneStarOptions;
			break;
		case 2:
			options = twoStarOptions;
			break;
		case 3:
			options = threeStarOptions;
			break;
		case 4:
			options = fourStarOptions;
			break;
		case 5:
			options = fiveStarOptions;
			break;
		}

		// A star count outside 0–5 leaves options null, and an empty list is skipped. In both
		// cases the text keeps its existing value.
		if (options != null && options.Length > 0){
			// The int overload of Random.Range excludes its upper bound, so the index always stays
			// inside the array.
			int rand = Random.Range(0, options.Length);
		
			GUIText guiText = (GUIText) GetComponent("GUIText");
			guiText.text = options[rand];	
		}
		
	}
}
