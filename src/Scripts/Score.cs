/*
 * Keeps the running score and a multiplier, and drives both through static events from other
 * components. ScoreAdder.addScore adds points scaled by the multiplier and writes the result to
 * Globals.cumulativePoints and the label. ScoreMultiplier.incrementMultiplier multiplies the
 * multiplier and starts a 9-tick countdown. Timer.secondDecrement ticks that countdown down. A
 * destroyed ball or a power-down resets the multiplier to 1. LevelOver, EndEndlessScoreDisplay and
 * ScoreAdder read the values back through delegates.
 */
using UnityEngine;

public class Score : MonoBehaviour {

	private int points;
	private GUIText label;
	private int multiplier;
	
	public delegate void multiplierCountdownHandler(int secondsLeft);
	public delegate void multiplierNotificationHandler(int currentMultiplier);
	private int countdown;
	
	
	public static event multiplierCountdownHandler setCountdown;
	public static event multiplierNotificationHandler notifyOfMultiplier;
	
	
	void OnEnable(){
		ScoreAdder.addScore += addScore;
		ScoreMultiplier.incrementMultiplier += incrementMultiplier;
		ScoreAdder.getMultiplier += getMultiplier;
		BallDestroyer.destroyBall += resetMultiplier;	
		Ball.powerDown += resetMultiplier;
		LevelOver.getScore += getScore;
		EndEndlessScoreDisplay.getScore += getScore;
		Timer.secondDecrement += countdownDecrement;
	}
	
	void OnDisable(){
		ScoreAdder.addScore -= addScore;
		ScoreMultiplier.incrementMultiplier -= incrementMultiplier;
		ScoreAdder.getMultiplier -= getMultiplier;
		BallDestroyer.destroyBall -= resetMultiplier;	
		Ball.powerDown -= resetMultiplier;
		LevelOver.getScore -= getScore;
		EndEndlessScoreDisplay.getScore -= getScore;
		Timer.secondDecrement -= countdownDecrement;	
	}

	// Use this for initialization
	void Start () {
	
		points = 0;
		// Besides setting the multiplier to 1, this broadcasts multiplier 1 and countdown 0 to any
		// listeners already subscribed.
		resetMultiplier();
		
		label = (GUIText) GetComponent("GUIText");
		label.text = "Score: " + points;
		
	}
	
	private void countdownDecrement(){
		if (countdown > 0){
			countdown--;
		
			if (setCountdown != null){
				setCountdown(countdown);
			}
		}
		
		// This check is separate from the decrement, so countdown 1 becomes 0 and resets in the
		// same tick, and a countdown already at 0 resets again on every tick.
		if (countdown <= 0){
			resetMultiplier();
		}
	}
	
	private void incrementMultiplier(int increment){
		// Pickups stack by multiplying, so x2 and then x3 inside the window gives 6. Each pickup
		// also restarts the countdown at 9.
		multiplier = multiplier * increment;
		
		if (notifyOfMultiplier != null){
			notifyOfMultiplier(multiplier);
		}
		
		countdown = 9;
		if (setCountdown != null){
			setCountdown(countdown);
		}
	}
	
	private void resetMultiplier(){
		multiplier = 1;
		
		countdown = 0;
		
		if (setCountdown != null){
			setCountdown(countdown);
		}
		
		if (notifyOfMultiplier != null){
			notifyOfMultiplier(multiplier);
		}
	}
	
	private int getMultiplier(){
		return multiplier;
	}
	
	private void addScore(int points){
		// Points are scaled when they are added: 10 points at multiplier 6 adds 60, and a later
		// reset leaves that 60 in place.
		this.points = this.points + (multiplier * points);
				
		Globals.cumulativePoints = this.points;
		
		// Guards against addScore arriving before Start has assigned the label.
		if (label != null){
			label.text = "Score: " + this.points;
		}
	}
	
	private int getScore(){
		return points;
	}
}
