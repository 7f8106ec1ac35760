/*
 * On click, sends a request to the callback address and opens the target address with
 * Application.OpenURL. The coroutine only waits for the request; the response is never read.
 */
using System.Collections;
using UnityEngine;

public class ActionLoadGameURL : MonoBehaviour
{
	public string url;
	public string callbackURL;

	public void OnMouseUp()
	{
		this.performAction();
	}

	public void performAction()
	{
		WWW request = new WWW(this.callbackURL);
		StartCoroutine(this.handleCallback(request));
		Application.OpenURL(this.url);
	}

	public IEnumerator handleCallback(WWW request)
	{
		yield return request;
	}
}
