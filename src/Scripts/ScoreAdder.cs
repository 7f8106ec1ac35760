using UnityEngine;

public class ScoreAdder : MonoBehaviour {

	public int points;
	private GameObject showPoints;
	public static GameObject showPointsPrefab = null;
	/// <summary>
	/// Set by OnApplicationQuit, which Unity calls before quit-time destruction, so OnDestroy skips
	/// showing points.
	/// </summary>
	private bool applicationClosing;
	private bool pointsActive = true;

	public delegate void scoreHandler(int points);
	public static event scoreHandler addScore;
	
	public delegate int getMultiplierHandler();
	public static event getMultiplierHandler getMultiplier;
		
	/// <summary>
	/// Static event subscription is paired with OnDisable so destroyed instances stop receiving
	/// regeneration callbacks.
	/// </summary>
	void OnEnable(){
		LevelSetup.setRegenerating += setScoreActive;
	}	
	
	void OnDisable(){
		LevelSetup.setRegenerating -= setScoreActive;
	}
		
	// Use this for initialization
	public void Start () {
		//need a flag here to prevent call if app closing...
		//For some reason, onDestroy was firing when app quit.
		applicationClosing = false;

		showPoints = (GameObject) Resources.Load("ShowPoints");
	}
	
	public void OnDestroy () {		
		//for now, we are just going to show the extra points on endless, before regeneration.
		if (!applicationClosing && !Application.isLoadingLevel && !Globals.isRegeneratingEndless() && Globals.endlessMode && pointsActive && !Globals.customMode){
			showPointToScreen();
		}
	}
	
	void OnApplicationQuit() {
		applicationClosing = true;
	}
	
	private void setScoreActive(bool regenerating){
		if (regenerating){
			pointsActive = false;
		} else {
			pointsActive = true;
		}
	}
	
	public void showPointToScreen(){
		if (showPoints != null){
		
			GameObject pointsDisplay = (GameObject) Instantiate(showPoints, Camera.main.WorldToViewportPoint(gameObject.transform.position), gameObject.transform.rotation);
			GUIText pointsText = (GUIText) pointsDisplay.GetComponent("GUIText");
			
			// Defaults to 1 when nobody supplies a multiplier; 10 points at multiplier 3 displays
			// "10 x 3".
			int multiplier = 1;
			
			if (getMultiplier != null){
				multiplier = getMultiplier();
			}
			
			if (multiplier > 1){
				pointsText.text = "" + points + " x " + multiplier;
			} else {
				pointsText.text = "" + points;
			}
		}
		
		// The score is added even without the display prefab, and always with the unmultiplied
		// points.
		if (addScore != null){
			addScore(points);
		}
	}
}
