/*
 * Posts a shared room to Facebook through the SPFacebook plugin when ShareConnector asks the
 * "facebook" service to share. The room ID and title are kept in fields, because a post may have
 * to wait for login: if the user isn't logged in, a login is started, and the authentication
 * success handler posts with the kept values. A failed login removes the handlers and raises a
 * close notification.
 */
using UnityEngine;
using UnionAssets.FLE;

public class WB_Facebook : MonoBehaviour {
	
	public const string FACEBOOK = "facebook";
	
	public delegate void connectingNotificationCloseHandler(string text);
	public static event connectingNotificationCloseHandler notifyOfConnectionAndClose;
	
	/// <summary>
	/// These hold the last requested share so continueToPost can resume it after login finishes.
	/// </summary>
	private int sharedRoomID = -1;
	private string title = string.Empty;
	
	void OnEnable() {
		ShareConnector.notifyExternalSharer += new ShareConnector.externalShareHandler(continueSharing);
	}
	
	void OnDisable() {
		ShareConnector.notifyExternalSharer -= new ShareConnector.externalShareHandler(continueSharing);
	}
	
	// Use this for initialization
	void Awake () {
		addEventListeners();
		SPFacebook.instance.Init();
	}
	
	/// <summary>
	/// The handlers are removed and added again before each login because a failed login removes
	/// them; this attaches them again for a retry.
	/// </summary>
	public void checkForLogin() {
		// force a login
		if(!SPFacebook.instance.IsLoggedIn) {
			removeEventListeners();
			addEventListeners();
			SPFacebook.instance.Login("email,publish_actions");
		}
	}
	
	private void addEventListeners() {
		SPFacebook.instance.addEventListener("authentication_succeeded", continueToPost);
		SPFacebook.instance.addEventListener("authentication_failed", notifyOfUnsuccessfulConnection);
	}
	
	private void removeEventListeners() {
		SPFacebook.instance.removeEventListener("authentication_succeeded", continueToPost);
		SPFacebook.instance.removeEventListener("authentication_failed", notifyOfUnsuccessfulConnection);
	}
	
	private void notifyOfUnsuccessfulConnection() {
		removeEventListeners();
		notifyOfConnectionAndClose("Facebook login failed");
	}
	
	/// <summary>
	/// Requests for other services are ignored; the ID and title are stored before posting so a
	/// login detour can resume with them.
	/// </summary>
	public void continueSharing(string service, int sharedRoomID, string title) {
		if(service == FACEBOOK) {
			this.sharedRoomID = sharedRoomID;
			this.title = title;
			postToFacebook(sharedRoomID, title);
		}
	}
	
	/// <summary>
	/// Called on authentication success and posts the stored room, which may start another login if
	/// the plugin still reports no login.
	/// </summary>
	private void continueToPost() {
		postToFacebook(sharedRoomID, title);
	}
	
	private void postToFacebook(int sharedRoomID, string title) {
		// The title is uppercased just for the post, and the room ID selects both the link and the
		// picture address.
		title = title.ToUpper();
		
		//check for login, do post if logged in
		if(!SPFacebook.instance.IsLoggedIn) {
			checkForLogin();
		}
		else {
			//Post(string user_id, string link, string title, string description, string message, string picture, string source , string type, string actionType)
			string description = "I created a room in Winkel Ball that you should check out!";
			// The wording depends on whether the player built the room ("built") or is sharing
			// someone else's.
			if(Globals.levelType != "built") {
				description = "This room in Winkel Ball is great, you should play it too!";
			}
			
			SPFacebook.instance.Post(
				SPFacebook.instance.UserId, 
				"http://game-rooms.example/room/" + sharedRoomID, 
				"Winkel Ball Room: " + title, 
				description, 
				string.Empty,
				"http://game-rooms.example/room_img/" + sharedRoomID + "_full.png", 
				string.Empty, 
				string.Empty, 
				"winkelballroom"
			);
		}
	}
}
