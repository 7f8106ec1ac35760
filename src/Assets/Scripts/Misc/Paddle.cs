/*
 * Lets the player draw a temporary paddle with a mouse drag or two touches. The drag's first and
 * current points become the ends of a rotated, stretched collider object, with a draw sound whose
 * pitch follows its length. The paddle ends on button release or when a ball hits it, and is
 * parked off screen while no ball is active; pause and ball-destroy events switch drawing off and
 * reset a drag.
 */
using UnityEngine;

public class Paddle : MonoBehaviour {
	bool paddleDrawing;
	Vector2 paddleAnchor1;
	Vector2 paddleAnchor2;
	public AudioClip hitSound;
	public AudioSource paddleDrawSound;
	private AudioSource paddleDrawSoundInstantiated;
	private BoxCollider2D paddleCollider;
	/// <summary>
	/// Set when a paddle ends, so a two-touch draw waits until both fingers lift before starting
	/// another.
	/// </summary>
	private bool touchUpRequired = false;
	
	private bool drawingEnabled = true;
	
	void OnEnable() {
		Pause.pauseGame += setDrawingEnabled;
		BallDestroyer.destroyBall += resetDrawing;
	}
	
	void OnDisable() {
		Pause.pauseGame -= setDrawingEnabled;
		BallDestroyer.destroyBall -= resetDrawing;
	}
	
	void Start () {
		paddleCollider = (BoxCollider2D)GetComponent("BoxCollider2D");
		paddleDrawSoundInstantiated = (AudioSource)Instantiate(paddleDrawSound);
		setDrawingEnabled(true);
	}
	
	private void setDrawingEnabled (bool enabled) {
		drawingEnabled = enabled;
	}
	
	private void resetDrawing () {
		paddleDrawing = false;
	}
	
	void Update () {
		if (Globals.ballActive && drawingEnabled) {	
			if (Input.touchCount > 1) {
				if (!touchUpRequired) {
					paddleAnchor1 = (Vector2)Camera.main.ScreenToWorldPoint(Input.GetTouch (0).position);
					paddleAnchor2 = (Vector2)Camera.main.ScreenToWorldPoint(Input.GetTouch (1).position);
					drawPaddle();
				} else if (Input.GetTouch(0).phase == TouchPhase.Ended) {
					if (Input.GetTouch(1).phase == TouchPhase.Ended) {
						touchUpRequired = false;
					}
				}
			} else if (Input.GetMouseButton(0)) {
				Vector2 mousePos =  (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
				setAnchorPos(mousePos);
			} else if (Input.touchCount == 0) {
				touchUpRequired = false;
			}
			if (Input.GetMouseButtonUp(0)) {
				endPaddle();				
			}
		} else if (!Globals.ballActive){
			// Parks the paddle and its anchors far off screen.
			paddleAnchor1 = new Vector2(-1000, -1000);
			paddleAnchor2 = new Vector2(-1000, -1000);
			transform.position = new Vector3(-1000, -1000, 0);
		}
	}
	
	void setAnchorPos (Vector2 pos) {
		if (!paddleDrawing) {
			paddleAnchor1 = pos;
			paddleDrawing = true;
			paddleDrawSoundInstantiated.Play();
			gameObject.transform.position = pos;
		}
		paddleAnchor2 = pos;
		drawPaddle();
	}
	
	void drawPaddle () {
		// Atan2 takes dx before dy, giving the angle from +y toward +x; rotating by it about
		// Vector3.back turns local y toward anchor2, e.g. anchor2 straight to the right gives 90
		// degrees.
		float angleRad = Mathf.Atan2(paddleAnchor2.x - paddleAnchor1.x, paddleAnchor2.y - paddleAnchor1.y);
		float angle = angleRad * Mathf.Rad2Deg;
		gameObject.transform.rotation = Quaternion.AngleAxis(angle, Vector3.back);
		
		float distance = Vector2.Distance(paddleAnchor2, paddleAnchor1);
		gameObject.transform.localScale = new Vector3(0.1f, distance*0.8f, 1);
		
		gameObject.transform.position = paddleAnchor1 + (paddleAnchor2 - paddleAnchor1)/2;
		if (distance > 0) {
			paddleCollider.enabled = true;
			// Distance 4 gives pitch 1; anything from 8 up is capped at 2.
			paddleDrawSoundInstantiated.pitch = Mathf.Min(distance /4, 2);
		} else {
			paddleCollider.enabled = false;
		}
	}
	
	void endPaddle() {
		paddleDrawing = false;
		paddleDrawSoundInstantiated.Stop();
		touchUpRequired = true;
	}

	void OnCollisionEnter2D(Collision2D collision2D){
        if(collision2D.collider.gameObject.tag == "ball"){
			endPaddle();
			AudioSource.PlayClipAtPoint(hitSound, collision2D.collider.gameObject.transform.position);
			// If the button is still held, the next Update starts a fresh paddle at the pointer,
			// because endPaddle cleared paddleDrawing.
			transform.position = new Vector3(-1000, -1000, 0);
		}
	}

}
