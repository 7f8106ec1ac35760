/*
 * Slides an object between its placed position, where it is shown, and a point 0.75 units away,
 * where it is hidden. It switches each time SpikeToggleSwitch raises toggleSpikes. Start computes
 * the hidden point, toggleVisibility flips the state and the PolygonCollider2D, and Update moves
 * the object toward the matching point at 2 units per second.
 */
using UnityEngine;

public class ToggleToPosition : MonoBehaviour {
	
	private bool visible = true;
	public bool isVertical = true;
	public bool isUp = true;
	public bool isHorizontal = false;
	public bool isRight = false;
	private bool isMoving;
	public bool startHidden;
	private float distanceToMove = .75f;

	private Vector3 startPosition;
	private Vector3 targetPosition;
	
	void OnEnable(){
		SpikeToggleSwitch.toggleSpikes += toggleVisibility;
	}	
	
	void OnDisable(){
		SpikeToggleSwitch.toggleSpikes -= toggleVisibility;
	}
	
	// Use this for initialization
	void Start () {
		Vector3 target = gameObject.transform.position;
		startPosition = gameObject.transform.position;
		
		if (isVertical){
			if (isUp){
				// isUp hides the object downward: from y 1.0 the hidden point is y 0.25. isRight
				// likewise hides it to the left, and setting both axes gives a diagonal offset.
				target.y = target.y - distanceToMove;
			} else {
				target.y = target.y + distanceToMove;
			}
		}
		
		if (isHorizontal){
			if (isRight){
				target.x = target.x - distanceToMove;
			} else {
				target.x = target.x + distanceToMove;
			}
		}
		
		targetPosition = target;
		
		// Starting hidden makes the object slide from its placed position to the hidden point over
		// the first frames instead of appearing there.
		if (startHidden && visible){
			toggleVisibility();
		}
		
	}
	
	void toggleVisibility(){
		//disable collider when hidden.
		visible = !visible;
		
		// The collider switches at once while the movement is gradual, so an object still sliding
		// out of view no longer collides.
		PolygonCollider2D collider = (PolygonCollider2D) GetComponent("PolygonCollider2D");
	
		if (collider != null){
			if (visible){
				collider.enabled = true;
			} else {
				collider.enabled = false;
			}
		}
	}
	
	void Update(){
		//Always have a current target position
		//set the target position
		Vector3 target = targetPosition;
		
		if (visible){
			target = startPosition;
		}
		
		// This distance per frame gives 2 units per second, so the 0.75 offset takes about 0.375
		// seconds.
		float dist = 2 * Time.deltaTime;

		//move to that location
		transform.position = Vector3.MoveTowards(transform.position, target, dist);
	}

	

}
