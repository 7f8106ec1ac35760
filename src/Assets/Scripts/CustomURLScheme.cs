using UnityEngine;

public class CustomURLScheme : MonoBehaviour {
	
	public delegate void customURLSchemeHandler(string url);
	public static event customURLSchemeHandler customURLSchemeOpened;
	
	//the phone sends this message when the game is opened with a winkelball:// link
	public void OnOpenWithUrl(string url) {
		if(customURLSchemeOpened != null) {
			customURLSchemeOpened(url);
		}
	}
}
