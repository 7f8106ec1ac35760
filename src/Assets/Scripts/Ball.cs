/*
 * Drives the play ball. It parks the ball off-screen until a spawn event launches it, and holds
 * its speed constant. It detects a stalled ball, and runs a ten-tick power-up timer that tints the
 * ball and blinks it before expiry. Shared state flows through Globals.ballActive and
 * Globals.levelStatus, and destroyBall, setDestructTrigger and powerDown go out to listeners.
 */
using UnityEngine;

public class Ball : MonoBehaviour {

	private Rigidbody2D rigidBody2D;
	public GameObject destroyEffect;
	public static event ballDestroyHandler destroyBall;
	public static event destructibleTriggerHandler setDestructTrigger;
	public static event ballPowerDownHandler powerDown;
	
	public delegate void ballDestroyHandler();
	public delegate void ballPowerDownHandler();
	public delegate void destructibleTriggerHandler(bool trigger);
	
	private float currentSpeed = 6f;
	private float standardSpeed = 6f;
	private int ballStopMitigation;
	private int powerUpTimeLeft;
	private bool invulnerable;

	/// <summary>
	/// Removal in OnDisable with fresh delegates works because C# delegate equality compares target
	/// and method.
	/// </summary>
	private void OnEnable() {
		BallDestroyer.destroyBall += new BallDestroyer.ballDestroyHandler(restartBall);
		BallSpawner.spawnBall += new BallSpawner.ballSpawnHandler(startBall);
		LevelOver.endlessRestart += new LevelOver.endlessHandler(restartBall);
		Timer.secondDecrement += new Timer.timerHandler(powerUpDecrement);
		PowerUpThrough.showPowerUp += new PowerUpThrough.powerUpHandler(showPowerUp);
		ScoreMultiplier.showPowerUp += new ScoreMultiplier.powerUpHandler(showPowerUp);
		PowerUpSpeed.setSpeed += new PowerUpSpeed.speedTriggerHandler(setSpeed);
		PowerUpSpeed.showPowerUp += new PowerUpSpeed.powerUpHandler(showPowerUp);
		PowerUpInvulnerable.setInvulnerable += new PowerUpInvulnerable.invulnerableBallHandler(setInvulnerable);
		PowerUpInvulnerable.showPowerUp += new PowerUpInvulnerable.powerUpHandler(showPowerUp);
		MainMenuSetup.spawnBall += new MainMenuSetup.ballSpawnHandler(startBall);
	}
	
	private void OnDisable() {
		BallDestroyer.destroyBall -= new BallDestroyer.ballDestroyHandler(restartBall);
		BallSpawner.spawnBall -= new BallSpawner.ballSpawnHandler(startBall);
		LevelOver.endlessRestart -= new LevelOver.endlessHandler(restartBall);
		Timer.secondDecrement -= new Timer.timerHandler(powerUpDecrement);
		PowerUpThrough.showPowerUp -= new PowerUpThrough.powerUpHandler(showPowerUp);
		ScoreMultiplier.showPowerUp -= new ScoreMultiplier.powerUpHandler(showPowerUp);
		PowerUpSpeed.setSpeed -= new PowerUpSpeed.speedTriggerHandler(setSpeed);
		PowerUpSpeed.showPowerUp -= new PowerUpSpeed.powerUpHandler(showPowerUp);
		PowerUpInvulnerable.setInvulnerable -= new PowerUpInvulnerable.invulnerableBallHandler(setInvulnerable);
		PowerUpInvulnerable.showPowerUp -= new PowerUpInvulnerable.powerUpHandler(showPowerUp);
		MainMenuSetup.spawnBall -= new MainMenuSetup.ballSpawnHandler(startBall);

	}

	// Use this for initialization
	void Start () {
		this.rigidBody2D = this.GetComponent<Rigidbody2D>();
		Globals.ballActive = false;
		// While inactive the ball is parked far off-screen rather than disabled.
		this.transform.position = new Vector3(-1000f, -1000f, 0f);
		ballStopMitigation = 0;
		powerUpTimeLeft = 0;
		invulnerable = false;
	}
	
	// Update is called once per frame
	void Update () {
		// restartBall switches levelStatus to ball_just_destroyed, so this fires once per
		// end_level unless the status is set again.
		if (Globals.levelStatus == "end_level") {
			restartBall();
		}
		
		//Mostly not needed in 2D - but necessary because ball started coming to the front.
		Vector3 pos = transform.position;
		if (pos.z != 0) {
			pos.z = 0;
			transform.position = pos;
		}

		//Catch forever ball...
		if (Globals.ballActive) {
			// A squared speed below 0.01 means under 0.1 units per second; at the 61st consecutive
			// such frame the ball counts as lost. LateUpdate cannot revive a ball at exactly zero
			// velocity, since scaling zero gives zero.
			if (rigidBody2D.velocity.sqrMagnitude < 0.01f) {
				ballStopMitigation++;
				if (ballStopMitigation > 60) {
					ballStopMitigation = 0;
					if (destroyBall != null) {
						destroyBall();
					}
					restartBall();
				}
			}
			else {
				ballStopMitigation = 0;
			}
		}

	}

	public void LateUpdate() {
		// Runs after physics each frame, so bounces change only direction while speed returns to
		// currentSpeed: 6, or whatever setSpeed gave.
		rigidBody2D.velocity = currentSpeed * rigidBody2D.velocity.normalized;
	}

	/// <summary>
	/// Velocity and spin are zeroed first so the launch depends only on the given force.
	/// </summary>
	public void startBall(Vector2 pos, Vector2 force) {
		this.gameObject.transform.position = pos;
		rigidBody2D.velocity = Vector2.zero;
		rigidBody2D.angularVelocity = 0f;
		rigidBody2D.isKinematic = true;
		rigidBody2D.isKinematic = false;
		rigidBody2D.AddForce(force);
		Globals.ballActive = true;
		Globals.boundInitiated = false;
	}

	/// <summary>
	/// Plays the destroy effect where the ball was, parks it and clears power-ups, which also
	/// broadcasts powerDown.
	/// </summary>
	public void restartBall() {
		if (this.destroyEffect != null) {
			Instantiate(this.destroyEffect, this.gameObject.transform.position, this.gameObject.transform.rotation);
		}
		Globals.ballActive = false;
		this.transform.position = new Vector3(-1000f, -1000f, 0f);
		Globals.levelStatus = "ball_just_destroyed";
		resetPowerUps();
	}

	/// <summary>
	/// Called on each Timer tick. showPowerUp sets 10; blinking starts at 3 and resetPowerUps runs
	/// at 0. The next tick leaves -1, where the early return holds it until another power-up.
	/// </summary>
	public void powerUpDecrement() {
		if (powerUpTimeLeft < 0) {
			return;
		}
		
		powerUpTimeLeft--;
		
		if (powerUpTimeLeft == 3) {
			toggleAlpha();
		}
		
		if (powerUpTimeLeft == 0) {
			resetPowerUps();
		}
	}
	
	/// <summary>
	/// While 1 to 3 ticks remain, flips alpha between 1 and 0.2 and reschedules itself every 0.2
	/// seconds through Invoke by method name, so a rename would stop the blink. Above 3 it restores
	/// full opacity.
	/// </summary>
	public void toggleAlpha() {
		if (powerUpTimeLeft <= 0) {
			return;
		}
		
		SpriteRenderer rend = this.GetComponent<SpriteRenderer>();
		Color color = rend.material.color;
		
		if (powerUpTimeLeft > 3) {
			color.a = 1f;
			rend.material.color = color;
			return;
		}
		
		if (rend.material.color.a == 1f) {
			color.a = 0.2f;
		}
		else {
			color.a = 1f;
		}
		rend.material.color = color;
		
		if (powerUpTimeLeft > 0 && powerUpTimeLeft <= 4) {
			Invoke("toggleAlpha", 0.2f);
		}
	}
	
	/// <summary>
	/// Resets first, so any speed or invulnerability applied before this call is cleared; the
	/// colour is forced opaque.
	/// </summary>
	public void showPowerUp(Color color) {
		resetPowerUps();
		SpriteRenderer rend = this.GetComponent<SpriteRenderer>();
		color.a = 1f;
		rend.material.color = color;
		powerUpTimeLeft = 10;
	}
	
	public void setSpeed(float speed) {
		currentSpeed = speed;
	}
	
	/// <summary>
	/// Restores white, standard speed and vulnerability, then tells listeners destructible
	/// triggering is off and power is down.
	/// </summary>
	public void resetPowerUps() {
		powerUpTimeLeft = 0;
		SpriteRenderer rend = this.GetComponent<SpriteRenderer>();
		Color color = Color.white;
		color.a = 1f;
		rend.material.color = color;
		currentSpeed = standardSpeed;
		invulnerable = false;
		if (setDestructTrigger != null) {
			setDestructTrigger(false);
		}
		if (powerDown != null) {
			powerDown();
		}
		
	}

	public void setInvulnerable() {
		invulnerable = true;
	}
	
	public bool isInvulnerable() {
		return invulnerable;
	}
}
