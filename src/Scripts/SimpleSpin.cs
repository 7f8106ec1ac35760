/*
 * Alternates the GUITexture by frame count: texture1 while count is 0–9, texture2 while it is
 * 10–20, then count wraps to 0. One cycle lasts 21 frames.
 */
using UnityEngine;

public class SimpleSpin : MonoBehaviour {
	
	public Texture texture1;
	public Texture texture2;
	
	private int count;
	private GUITexture guiTexture;
	
	void Start () {
		count = 0;
		guiTexture = GetComponent<GUITexture>();
	}
	
	// Update is called once per frame
	void Update () {
		if (count < 10){
			guiTexture.texture = texture1;
		} else {
			guiTexture.texture = texture2;
		}
		
		count++;
		if (count > 20){
			count = 0;
		}
	}
}
