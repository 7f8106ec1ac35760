/*
 * Enlarges the GUIText font by growthRate every frame, so the speed depends on frame rate, and
 * destroys the object past maxSize.
 */
using UnityEngine;

public class GrowTextAndDestroy : MonoBehaviour {
	
	GUIText label;
	
	public int maxSize = 32;
	public int growthRate = 1;
	
	void Start()
	{
		label = (GUIText)GetComponent("GUIText");
	}
	// Update is called once per frame
	void Update () {
		label.fontSize += growthRate;
		if(label.fontSize > maxSize)
		{
			Destroy(gameObject);
		}
	}
}
