using UnityEngine;

public class IceBlock : MonoBehaviour {

	Rigidbody2D rigidBody2D;
	int moving = 0;	
	Vector2 force;
	
	void Start () 
	{
		rigidBody2D = GetComponent<Rigidbody2D>();
		
	}
	
	void OnCollisionEnter2D(Collision2D collision2D)
	{
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
