/*
 * Aims and launches balls from this spawner's position. Update moves the shared
 * Globals.levelStatus through a one-second respawn delay. While no ball is active it spins an
 * aiming arrow around the spawner, and a left-button press raises spawnBall along the arrow's
 * direction. BallDestroyer.destroyBall resets the sprite and arrow for the next shot.
 */
using UnityEngine;

public class BallSpawner : MonoBehaviour {

	public static event ballSpawnHandler spawnBall;
	
	public Sprite ballSpawned;
	public Sprite ballNotSpawned;

	public AudioClip ballSpawnedSound;

	public delegate void ballSpawnHandler(Vector2 pos, Vector2 force);
	
	public GameObject shootBallArrow;
	public float timeBallWasDestroyed;
	
	private bool canSpawnBall;
	

	void Start() {
		// Replaces the prefab reference with a scene instance, parked at (-100, -100) until a ball
		// can be aimed.
		shootBallArrow = (GameObject)Instantiate(shootBallArrow, new Vector3(-100, -100, 5f), shootBallArrow.transform.rotation);
		canSpawnBall = false;
	}

	private void OnEnable() {
		BallDestroyer.destroyBall += new BallDestroyer.ballDestroyHandler(showReadyToSpawnBall);
	}

	private void OnDisable() {
		BallDestroyer.destroyBall -= new BallDestroyer.ballDestroyHandler(showReadyToSpawnBall);
	}

	void Update() {

		// No spawning or status changes while the level has not started, has ended or is paused.
		if (Globals.levelStatus == "end_level" ||
		    Globals.levelStatus == "start_level" ||
		    Globals.levelStatus == "paused") {
			return;
		}
		// Uses up the frame of the start click so the same press does not also launch a ball.
		if (Globals.levelStatus == "just_clicked_start") {
			Globals.levelStatus = "in_progress";
			return;
		}
		if (Globals.levelStatus == "ball_respawn_delay") {
			if (Time.time - timeBallWasDestroyed > 1.0f) {
				Globals.levelStatus = "in_progress";
			}
		}
		// Stamps the destroy time; the check above returns status to in_progress once more than
		// 1.0 seconds pass, and clicks are ignored meanwhile.
		if (Globals.levelStatus == "ball_just_destroyed") {
			timeBallWasDestroyed = Time.time;
			Globals.levelStatus = "ball_respawn_delay";
		}

		if (!Globals.ballActive && Globals.levelStatus != "noballs" && !Globals.levelIsOver) {
			Vector3 ballPos = gameObject.transform.position;
			Vector2 mousePos = (Vector2) Camera.main.ScreenToWorldPoint(Input.mousePosition);
			if (Input.GetMouseButton(0) && Globals.levelStatus != "ball_respawn_delay" && mousePos.y > -9f) {
				// Rotating (1,1,1) by the arrow's rotation gives the launch direction, normalized
				// and scaled by 350 before being passed as a Vector2.
				Vector3 force = shootBallArrow.transform.rotation * new Vector3(1, 1, 1);
				if (spawnBall != null) {
					AudioSource.PlayClipAtPoint(ballSpawnedSound, gameObject.transform.position);
					spawnBall(ballPos, force.normalized * 350f);
				}
				showBallSpawned();
				shootBallArrow.gameObject.transform.position = new Vector3(-100, -100, 0);
			}
			else {
				ballPos.z = 0;
				shootBallArrow.transform.position = ballPos;
				// While waiting, the arrow orbits the spawner at 150 degrees per second, so the
				// launch direction depends on when the player clicks.
				shootBallArrow.transform.RotateAround(gameObject.transform.position, Vector3.forward, 150 * Time.deltaTime);
			}
		}
	}

	private void drawArrow(Vector2 pos) {
		if (pos.y < -9f) {
			return;
		}
		Vector2 spawnPos = transform.position;
		Vector2 currPos = pos;
		float angle = Mathf.Atan2(currPos.x - spawnPos.x, currPos.y - spawnPos.y) * 180 / Mathf.PI;
		shootBallArrow.gameObject.transform.rotation = Quaternion.AngleAxis(angle, new Vector3(0, 0, -1));
		float distance = Vector2.Distance(currPos, spawnPos);
		float width = 0.1f * Mathf.Sin(Time.time * 8.0f);
		shootBallArrow.gameObject.transform.localScale = new Vector3(width, distance * 0.8f , 0);
		Vector3 ref_pos = spawnPos + (currPos - spawnPos)/2;
		ref_pos.z = -1;
		shootBallArrow.gameObject.transform.position = ref_pos;
	}

	/// <summary>
	/// Runs on BallDestroyer.destroyBall and brings the arrow back onto the spawner at z 0.
	/// </summary>
	private void showReadyToSpawnBall() {
		SpriteRenderer rend = this.GetComponent<SpriteRenderer>();
		rend.sprite = ballNotSpawned;
		Vector3 newPos = gameObject.transform.position;
		newPos.z = 0;
		shootBallArrow.transform.position = newPos;
	}

	private void showBallSpawned() {
		SpriteRenderer rend = this.GetComponent<SpriteRenderer>();
		rend.sprite = ballSpawned;
	}
}
