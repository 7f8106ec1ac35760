/*
 * Handles share requests for the "twitter" service by storing the room ID and title, then
 * downloading the room image from the game host. It opens a post with a caption and a room link:
 * through a share intent on Android, or the native social manager on iOS. Other platforms do
 * nothing.
 */
using System;
using System.Collections;
using UnityEngine;

public class WB_Twitter : MonoBehaviour
{
	private int sharedRoomID = -1;
	private string title = string.Empty;
	public const string TWITTER = "twitter";
	public static string baseURL = "http://game-host.example";
	public static event connectingNotificationCloseHandler notifyOfConnectionAndClose;

	public delegate void connectingNotificationCloseHandler(string text);

	private void OnEnable()
	{
		ShareConnector.notifyExternalSharer += new ShareConnector.externalShareHandler(continueSharing);
	}

	private void OnDisable()
	{
		ShareConnector.notifyExternalSharer -= new ShareConnector.externalShareHandler(continueSharing);
	}

	public void continueSharing(string service, int sharedRoomID, string title)
	{
		// Requests for other services are ignored, so several sharers can listen to the same
		// event.
		if (service == TWITTER)
		{
			this.sharedRoomID = sharedRoomID;
			this.title = title;
			if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				// Coroutines here are started by name, so renaming iOSTwitterPost or
				// androidTwitterPost breaks these calls without a compile error.
				StartCoroutine("iOSTwitterPost");
			}
			else
			{
				this.postToTwitter(sharedRoomID, title);
			}
		}
	}

	private void continueToPost()
	{
		this.postToTwitter(this.sharedRoomID, this.title);
	}

	private void postToTwitter(int sharedRoomID, string title)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			StartCoroutine("androidTwitterPost");
		}
	}

	public IEnumerator androidTwitterPost()
	{
		WWW www = new WWW(baseURL + "/room_img/" + this.sharedRoomID + "_full.png");
		yield return www;
		Texture2D roomImg = www.texture;
		this.title = this.title.ToUpper();
		string linkCaption = "I created a room in Winkel Ball that you should check out!";
		// The caption depends on whether the room was built by the player.
		if (Globals.levelType != "built")
		{
			linkCaption = "This room in Winkel Ball is great, you should play it too!";
		}
		AndroidSocialGate.StartShareIntent("Post to Twitter", linkCaption + " " + baseURL + "/room/" + this.sharedRoomID, roomImg, "twi");
		// Tells listeners the share sheet is ready, so they can close their connecting notice.
		notifyOfConnectionAndClose("Ready to Post");
	}

	public IEnumerator iOSTwitterPost()
	{
		WWW www = new WWW(baseURL + "/room_img/" + this.sharedRoomID + "_full.png");
		yield return www;
		Texture2D roomImg = www.texture;
		this.title = this.title.ToUpper();
		string linkCaption = "I created a room in Winkel Ball that you should check out!";
		if (Globals.levelType != "built")
		{
			linkCaption = "This room in Winkel Ball is great, you should play it too!";
		}
		IOSSocialManager.instance.TwitterPost(linkCaption + " " + baseURL + "/room/" + this.sharedRoomID, roomImg);
	}
}
