/*
 * Counts the remaining balls and shows the count in a GUIText. Destroy events from Ball and
 * BallDestroyer decrement it, ExtraLife increments it, and LevelOver reads it through
 * getBallsLeft. Running out sets Globals.levelStatus to "noballs", which stops BallSpawner, and
 * raises endLevel(false).
 */
using UnityEngine;

public class BallsLeft : MonoBehaviour {

	public int balls = 3;
	private GUIText label;
	public AudioClip allBallsGoneSound;
	
	public delegate void endLevelHandler(bool success);
	public static event endLevelHandler endLevel;

	private void OnEnable() {
		BallDestroyer.destroyBall += new BallDestroyer.ballDestroyHandler(decrementBallCount);
		ExtraLife.addLife += new ExtraLife.addLifeHandler(incrementBallCount);
		Ball.destroyBall += new Ball.ballDestroyHandler(decrementBallCount);
		LevelOver.getBallsLeft += new LevelOver.ballsLeftHandler(getBallsLeft);
	}

	private void OnDisable() {
		BallDestroyer.destroyBall -= new BallDestroyer.ballDestroyHandler(decrementBallCount);
		ExtraLife.addLife -= new ExtraLife.addLifeHandler(incrementBallCount);
		Ball.destroyBall -= new Ball.ballDestroyHandler(decrementBallCount);
		LevelOver.getBallsLeft -= new LevelOver.ballsLeftHandler(getBallsLeft);
	}

	void Start() {
		label = (GUIText)GetComponent("GUIText");
		label.text = "" + balls;
	}

	void decrementBallCount() {
		// Only the first destroy event counts; later ones from either source change nothing while
		// Globals.boundInitiated stays true.
		if (!Globals.boundInitiated) {
			Globals.boundInitiated = true;
			balls--;
			if (balls <= 0) {
				AudioSource.PlayClipAtPoint(allBallsGoneSound, gameObject.transform.position);
				Globals.levelStatus = "noballs";
				if (endLevel != null) {
					endLevel(false);
				}
			}
			label.text = "" + balls;
		}
	}
	
	/// <summary>
	/// No upper limit is applied.
	/// </summary>
	void incrementBallCount() {
		balls++;
		label.text = "" + balls;
	}

	public int getBallsLeft() {
		return balls;
	}
}
