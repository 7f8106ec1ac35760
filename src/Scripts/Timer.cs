using UnityEngine;

public class Timer : MonoBehaviour {
	
	public delegate void endLevelHandler(bool success);
	public delegate void musicPitchHandler(float pitch);
	public delegate void timerHandler();
	
	public static event endLevelHandler endLevel;
	public static event musicPitchHandler setPitch;
	public static event timerHandler secondDecrement;
	
	private GUIText label;
	public int secondsLeft = 100;
	
	public AudioClip runningOutSound;
	public AudioClip lastSecondsSound;
	public AudioClip timeOutSound;
	
	void OnEnable(){
		AddTime.addTime += addTimeRemaining;
		LevelOver.getTimeLeft += getTimeLeft;
	}	
	
	void OnDisable(){
		AddTime.addTime -= addTimeRemaining;
		LevelOver.getTimeLeft -= getTimeLeft;
	}
		
	// Use this for initialization
	void Start () {
		if (Globals.customMode && !CustomModeConfig.hasTimeAndLives){
			Vector3 newPosition = gameObject.transform.position;
			newPosition.x = -100f;
			gameObject.transform.position = newPosition;
		}
		
		label = (GUIText) GetComponent("GUIText");
		label.text = "" + secondsLeft;
		
		InvokeRepeating("decreaseTimeRemaining", 1.0f, 1.0f);
	
	}
	
	private void addTimeRemaining(int seconds){
		secondsLeft = secondsLeft + seconds;
		
		label.text = "" + secondsLeft;
	}
	
	
	private void decreaseTimeRemaining(){
		//This stops people from abusing the feature of pausing right before death...
		if (Globals.levelStatus == "end_level"){
			return;
		}
		
		if (!Globals.ballActive){
			return;
		}
		
		if (Globals.customMode && !CustomModeConfig.hasTimeAndLives){
			secondsLeft--;
			
			if (secondDecrement != null){
				secondDecrement();
			}
			
			return;
		}
		
		if (secondsLeft > 0){
		
			secondsLeft--;
			
			if (secondDecrement != null){
				secondDecrement();
			}
		}
		
		//a couple things could happen here.
		//need to decrease time.
		//need to decide when to play sound for 10 seconds and 5 seconds, with increased tempo.
		//need to handle end level condition when time runs out.
		
		if (secondsLeft <= 10 && secondsLeft > 5){ 
		 
				if (setPitch != null){
					setPitch(1.05f);
				}
				
				if (runningOutSound != null){
					try{
						AudioSource.PlayClipAtPoint(runningOutSound, gameObject.transform.position);
					} catch {}
				}
			 
		} else if (secondsLeft <= 5 && secondsLeft > 0){
		 
				if (setPitch != null){
					setPitch(1.1f);
				}
				
				if (lastSecondsSound != null){
					try{
						AudioSource.PlayClipAtPoint(lastSecondsSound, gameObject.transform.position);
					} catch {}
				}
			 
		} else if (secondsLeft == 0){
			//keep the current pitch when time runs out.
		} else {
			//reset playback speed to normal.
			
			if (setPitch != null){
				setPitch(1.0f);
			}
			
		}
		
		label.text = "" + secondsLeft;
		
		if (secondsLeft <= 0){		//out of time!
			Globals.levelStatus = "timeup";
			
			if (endLevel != null){
				endLevel(false);
			}
		}
	
	}
	
	public int getTimeLeft(){
		return secondsLeft;
	}
}
