/*
 * Connects the game's room-sharing menus to a web service: it uploads rooms, fetches room lists,
 * single rooms, previews and ratings, and restores or refreshes rooms saved through BuiltRooms.
 * OnEnable subscribes its public methods to static events raised by buttons and screens, and
 * OnDisable removes them. Each request method posts or gets through a WWW object and hands it to a
 * matching coroutine, which yields until the response arrives. The coroutine then reports progress
 * through the connection events and results through notifyOfResult, and some also store rooms
 * locally or load a scene. Globals.levelType decides which BuiltRooms store a share reads from and
 * is set again before scene loads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ShareConnector : MonoBehaviour {
	/// <summary>
	/// Listeners get a request kind such as "share", "room", "rate" or a list type, plus a result
	/// string that is "false" on a network error and otherwise the response body or a room number.
	/// </summary>
	public delegate void shareNotificationHandler(string shareType, string result);
	public static event shareNotificationHandler notifyOfResult;
	/// <summary>
	/// Raised with show true to display progress text; the close variant carries text for a message
	/// that is then dismissed.
	/// </summary>
	public delegate void connectingNotificationHandler(bool show, string text);
	public static event connectingNotificationHandler notifyOfConnection;
	public delegate void connectingNotificationCloseHandler(string text);
	public static event connectingNotificationCloseHandler notifyOfConnectionAndClose;

	/// <summary>
	/// Raised with an achievement key and an amount; this class always passes 1, for a first share
	/// or for a downloaded room.
	/// </summary>
	public delegate void achievementIncrementHandler(string achievementID, float increment);
	public static event achievementIncrementHandler incrementAchievement;

	/// <summary>
	/// Hands a service name, server-side room ID and title to external sharers, which choose by
	/// service name whether to act.
	/// </summary>
	public delegate void externalShareHandler(string service, int sharedID, string title);
	public static event externalShareHandler notifyExternalSharer;
	
	/// <summary>
	/// Server lines are split at this length: the leading characters are the room string and the
	/// rest holds the '|'-separated details.
	/// </summary>
	private const int ROOM_STRING_LENGTH = 294;
	
	public static string baseURL = "http://game-rooms.example";
	
	/// <summary>
	/// Each handler is wrapped in a new delegate; OnDisable can still remove it, because C#
	/// delegates with the same target and method compare equal.
	/// </summary>
	void OnEnable() {
		CommunitySearchSetup.getTopRooms += new CommunitySearchSetup.topRoomHandler(getTopRooms);
		DownloadAndPlay.downloadRoom += new DownloadAndPlay.downloadRoomHandler(getRoom);
		RateRoomButton.rateRoom += new RateRoomButton.rateRoomHandler(rateRoom);
		ShareButton.shareRoom += new ShareButton.shareRoomHandler(shareRoom);
		ChangeTopResult.getTopRooms += new ChangeTopResult.topRoomHandler(getTopRooms);
		SearchRoomsButton.searchRooms += new SearchRoomsButton.searchRoomsHandler(searchRooms);
		RandomRoomsButton.randomRooms += new RandomRoomsButton.randomRoomsHandler(randomRooms);
		UpdateDownloadedRooms.updateRooms += new UpdateDownloadedRooms.updateRoomsHandler(updateDownloadedRooms);
		MySharesSetup.getMyData += new MySharesSetup.myDataHandler(myRoomData);
		PreviewCreator.getRoomPreview += new PreviewCreator.downloadRoomPreviewHandler(getRoomPreview);
		CustomURLScheme.customURLSchemeOpened += new CustomURLScheme.customURLSchemeHandler(downloadAndPlayRoom);
		WinkelBallShare.shareRoom += new WinkelBallShare.shareRoomHandler(shareRoom);
		ExternalShareService.shareRoom += new ExternalShareService.shareRoomHandler(silentShareRoom);
		RestoreRoomsButton.restoreRooms += new RestoreRoomsButton.restoreRoomsHandler(redownloadMyShares);
	}
	
	/// <summary>
	/// Unsubscribing mirrors OnEnable one for one, so a disabled instance gets no callbacks and
	/// re-enabling doesn't attach handlers twice.
	/// </summary>
	void OnDisable() {
		CommunitySearchSetup.getTopRooms -= new CommunitySearchSetup.topRoomHandler(getTopRooms);
		DownloadAndPlay.downloadRoom -= new DownloadAndPlay.downloadRoomHandler(getRoom);
		RateRoomButton.rateRoom -= new RateRoomButton.rateRoomHandler(rateRoom);
		ShareButton.shareRoom -= new ShareButton.shareRoomHandler(shareRoom);
		ChangeTopResult.getTopRooms -= new ChangeTopResult.topRoomHandler(getTopRooms);
		SearchRoomsButton.searchRooms -= new SearchRoomsButton.searchRoomsHandler(searchRooms);
		RandomRoomsButton.randomRooms -= new RandomRoomsButton.randomRoomsHandler(randomRooms);
		UpdateDownloadedRooms.updateRooms -= new UpdateDownloadedRooms.updateRoomsHandler(updateDownloadedRooms);
		MySharesSetup.getMyData -= new MySharesSetup.myDataHandler(myRoomData);
		PreviewCreator.getRoomPreview -= new PreviewCreator.downloadRoomPreviewHandler(getRoomPreview);
		CustomURLScheme.customURLSchemeOpened -= new CustomURLScheme.customURLSchemeHandler(downloadAndPlayRoom);
		WinkelBallShare.shareRoom -= new WinkelBallShare.shareRoomHandler(shareRoom);
		ExternalShareService.shareRoom -= new ExternalShareService.shareRoomHandler(silentShareRoom);
		RestoreRoomsButton.restoreRooms -= new RestoreRoomsButton.restoreRoomsHandler(redownloadMyShares);
	}
	
	/// <summary>
	/// Null checks let these wrappers run when nothing listens to the connection events.
	/// </summary>
	void connectionNotify(bool show, string text) {
		if(notifyOfConnection != null) {
			notifyOfConnection(show, text);
		}
	}

	void connectionNotifyAndClose(string text) {
		if(notifyOfConnectionAndClose != null) {
			notifyOfConnectionAndClose(text);
		}
	}
	
	//SHARE ROOM - room string
	public void shareRoom(int roomNum) {
		connectionNotify(true, "Sharing...");
		
		// The flag is false when the current level type is "built" and true otherwise. It is
		// passed to every BuiltRooms call here and in the coroutine, so the lookups and the later
		// setSharedRoomID use the same store.
		var shareBuiltRoom = true;
		if(Globals.levelType == "built") {
			shareBuiltRoom = false;
		}
		string roomString = BuiltRooms.getRoomString(roomNum, shareBuiltRoom);
		string roomTitle = BuiltRooms.getRoomTitle(roomNum, shareBuiltRoom);
		int currentSharedID = BuiltRooms.getSharedRoomID(roomNum, shareBuiltRoom);
		
		string udid = SystemInfo.deviceUniqueIdentifier;
		
		WWWForm wwwForm = new WWWForm();
		wwwForm.AddField("id", "" + currentSharedID);
		wwwForm.AddField("title", roomTitle);
		wwwForm.AddField("room", roomString);
		wwwForm.AddField("owner", udid);
		
		// Posting the current shared ID lets the server tell a new upload (ID 0) from an update of
		// a room it already has.
		WWW www = new WWW(baseURL + "/api/set_room", wwwForm);
		StartCoroutine( WaitForShareRoom(www, roomNum, currentSharedID, shareBuiltRoom) );	
	}
	
	/// <summary>
	/// On success the returned body becomes the room's shared ID, and listeners get the room
	/// number, so they can tell which room was shared.
	/// </summary>
	public IEnumerator WaitForShareRoom(WWW www, int roomNum, int currentSharedID, bool shareBuiltRoom) {
       	yield return www;
    	// check for errors
    	if(!string.IsNullOrEmpty(www.error)) {    
        	// error
    		connectionNotifyAndClose("Sharing failed");
    		if(notifyOfResult != null) {
				notifyOfResult("share", "false");
			}
    	}
    	else {
        	// if first time share, increment
        	if(currentSharedID == 0 && incrementAchievement != null) {
        		incrementAchievement("share_rooms", 1);
        	}
    		
    		connectionNotifyAndClose("Room Shared");
    		int sharedRoomID = 0;
    		// The body is expected to be the shared ID. For example "57" stores 57, while a
    		// non-numeric body makes TryParse set 0, which is then stored.
    		int.TryParse(www.text, out sharedRoomID);
    		BuiltRooms.setSharedRoomID(roomNum, sharedRoomID, shareBuiltRoom);
			if(notifyOfResult != null) {
				notifyOfResult("share", "" + roomNum);
			}	
    	}
	}
	
	/// <summary>
	/// For a "built" level the room is uploaded first so it has a current shared ID before the
	/// external service is told. For any other level type the stored ID and title are passed on at
	/// once, with no request.
	/// </summary>
	public void silentShareRoom(int roomNum, string service) {
		var shareBuiltRoom = true;
		if(Globals.levelType == "built") {
			connectionNotify(true, "Prepping Share...");
			shareBuiltRoom = false;
			string roomString = BuiltRooms.getRoomString(roomNum, shareBuiltRoom);
			string roomTitle = BuiltRooms.getRoomTitle(roomNum, shareBuiltRoom);
			int currentSharedID = BuiltRooms.getSharedRoomID(roomNum, shareBuiltRoom);
			
			string udid = SystemInfo.deviceUniqueIdentifier;
			
			WWWForm wwwForm = new WWWForm();
			wwwForm.AddField("id", "" + currentSharedID);
			wwwForm.AddField("title", roomTitle);
			wwwForm.AddField("room", roomString);
			wwwForm.AddField("owner", udid);
			wwwForm.AddField("image", "1");
			
			WWW www = new WWW(baseURL + "/api/set_room", wwwForm);
			StartCoroutine( WaitForSilentShareRoom(www, roomNum, currentSharedID, roomTitle, service) );	
		}
		else {
			// No upload is made on this path, so the external sharer gets whatever shared ID the
			// room already holds.
			string roomTitle = BuiltRooms.getRoomTitle(roomNum, shareBuiltRoom);
			int currentSharedID = BuiltRooms.getSharedRoomID(roomNum, shareBuiltRoom);
			if(notifyExternalSharer != null) {
				notifyExternalSharer(service, currentSharedID, roomTitle);
			}
		}
	}
	
	public IEnumerator WaitForSilentShareRoom(WWW www, int roomNum, int currentSharedID, string title, string service) {
       	yield return www;
    	// check for errors
    	if(!string.IsNullOrEmpty(www.error)) {    
        	// error
    		connectionNotifyAndClose("Prep failed");
    		if(notifyOfResult != null) {
				notifyOfResult("share", "false");
			}
    	}
    	else {
        	// if first time share, increment
        	if(currentSharedID == 0 && incrementAchievement != null) {
        		incrementAchievement("share_rooms", 1);
        	}
    		
    		connectionNotifyAndClose("Share Prepped");
    		int sharedRoomID = 0;
    		int.TryParse(www.text, out sharedRoomID);
    		// False matches the store this branch reads from, because the upload path is only
    		// taken when the level type is "built".
    		BuiltRooms.setSharedRoomID(roomNum, sharedRoomID, false);
			if(notifyOfResult != null) {
				notifyOfResult("share", "" + roomNum);
			}
			if(notifyExternalSharer != null) {
				// The ID just returned by the server is sent rather than currentSharedID, so a
				// first share (ID 0) still hands a real ID to the external sharer.
				notifyExternalSharer(service, sharedRoomID, title);
			}
    	}
	}
	
	//DOWNLOAD ROOMS JSON BUILT BY SERVER
	public void getTopRooms(string type) {
		//guard against injections
		if(type != "rated" && type != "downloaded" && type != "created" && type != "modified") {
			// Only four list types reach the URL; any other value, null included, falls back to
			// "rated".
			type = "rated";
		}
		
		string command = "";
		// Maps the type to an endpoint name, for example "downloaded" gives "top_downloaded" and
		// "created" gives "recently_created".
		if(type == "rated" || type == "downloaded") {
			command = "top_" + type;
		}
		else {
			command = "recently_" + type;
		}
		
		connectionNotify(true, "Getting Rooms...");
		
		WWW www = new WWW(baseURL + "/api/get_rooms/" + command);
		StartCoroutine( WaitForTopRooms(www, type) );
	}

	/// <summary>
	/// On error the progress message stays open with the failure text instead of closing.
	/// </summary>
	public IEnumerator WaitForTopRooms(WWW www, string type) {
    	yield return www;
    	// check for errors
    	if(!string.IsNullOrEmpty(www.error)) {    
        	// error
    		connectionNotify(true, "Failed to get Rooms");
    		if(notifyOfResult != null) {
				notifyOfResult(type, "false");
			}
    	}
    	else {
        	// no results
        	if(www.text == string.Empty) {
        		connectionNotifyAndClose("No Rooms Found");
        	}
        	else {
				connectionNotifyAndClose("Got Room List");
			}
			if(notifyOfResult != null) {
				// Listeners get the body even when it is empty, so an empty list still reaches
				// them under the requested type.
				notifyOfResult(type, www.text);
			}
    	}
	}

	//DOWNLOAD SINGLE ROOM
	public void getRoom(int sharedID, DownloadAndPlay downloadButton) {
		connectionNotify(true, "Downloading...");
			
		// The shared ID goes in the query string; the download button is carried to the coroutine
		// so the same button loads the result.
		WWW www = new WWW(baseURL + "/api/get_room?id=" + sharedID);
		StartCoroutine( WaitForRoom(www, downloadButton) );
	}

	public IEnumerator WaitForRoom(WWW www, DownloadAndPlay downloadButton) {
    	yield return www;
    	// check for errors
    	if(!string.IsNullOrEmpty(www.error)) {    
        	// error
    		connectionNotify(true, "Failed to get Room");
    		if(notifyOfResult != null) {
				notifyOfResult("room", "false");
			}
    	}
    	else {
    		if(incrementAchievement != null) {
    			incrementAchievement("download_rooms", 1);
    		}
    		
    		connectionNotifyAndClose("Room Downloaded");
			if(notifyOfResult != null) {
				notifyOfResult("room", www.text);
			}
			// The button loads the room after listeners have been given the same body under
			// "room".
			downloadButton.loadRoom("room", www.text);	
    	}
	}
	
	//ROOM PREVIEW
	public void getRoomPreview(int sharedID) {
		WWW www = new WWW(baseURL + "/api/get_room_preview?id=" + sharedID );
		StartCoroutine( WaitForRoomPreview(www, sharedID) );
	}

	public IEnumerator WaitForRoomPreview(WWW www, int sharedID) {
    	yield return www;
    	// check for errors
    	if(!string.IsNullOrEmpty(www.error)) {    
        	// error
        	connectionNotify(true, "Failed to get Room Preview");
    		if(notifyOfResult != null) {
				notifyOfResult("room_preview", "false");
			}
    	}
    	else {
			if(notifyOfResult != null) {
				// The shared ID is put before the body, separated by a newline, so a listener can
				// match previews to rooms, for example ID 12 with body "abc" gives "12\nabc".
				notifyOfResult("room_preview", "" + sharedID + "\n" + www.text);
			}		
    	}
	}
	
	//RATING
	public void rateRoom(int roomNum, int rating) {
		connectionNotify(true, "Rating Room...");
			
		// The rated room's shared ID is always read with true as the store flag, whatever the
		// current level type.
		int sharedRoomID = BuiltRooms.getSharedRoomID(roomNum, true);
		string udid = SystemInfo.deviceUniqueIdentifier;
		
		WWWForm wwwForm = new WWWForm();
		wwwForm.AddField("id", "" + sharedRoomID);
		wwwForm.AddField("user", udid);
		wwwForm.AddField("rating", rating);
		
		WWW www = new WWW(baseURL + "/api/rate_room", wwwForm);
		StartCoroutine( WaitForRateRoom(www) );
	}

	public IEnumerator WaitForRateRoom(WWW www) {
    	yield return www;
    	// check for errors
    	if(!string.IsNullOrEmpty(www.error)) {    
        	// error
    		connectionNotify(true, "Rate Room Failed");
    		if(notifyOfResult != null) {
				notifyOfResult("rate", "false");
			}
    	}
    	else {
    		connectionNotifyAndClose("Success");
			if(notifyOfResult != null) {
				notifyOfResult("rate", www.text);
			}	
    	}
	}
	
	//SEARCH
	public void searchRooms(string search) {
		connectionNotify(true, "Getting Rooms...");
		
		// The search text is URL-escaped so spaces and symbols survive the query string; null or
		// empty sends an empty search value.
		string escapedSearch = string.IsNullOrEmpty(search) ? string.Empty : WWW.EscapeURL(search);
		WWW www = new WWW(baseURL + "/api/get_rooms/search?search=" + escapedSearch);
		StartCoroutine( WaitForSearchRooms(www, "search") );

	}

	public IEnumerator WaitForSearchRooms(WWW www, string type) {
    	yield return www;
    	// check for errors
    	if(!string.IsNullOrEmpty(www.error)) {    
        	// error
        	connectionNotify(true, "Failed to get Rooms");
    		if(notifyOfResult != null) {
				notifyOfResult(type, "false");
			}
    	}
    	else {
        	// no results
        	if(www.text == string.Empty) {
        		connectionNotifyAndClose("No Rooms Found");
        	}
        	else {
				connectionNotifyAndClose("Got Room List");
			}
			if(notifyOfResult != null) {
				notifyOfResult(type, www.text);
			}
    	}
	}
	
	//RANDOM
	public void randomRooms() {
		connectionNotify(true, "Getting Rooms...");
		
		WWW www = new WWW(baseURL + "/api/get_rooms/random" );
		StartCoroutine( WaitForRandomRooms(www, "random") );
	}

	public IEnumerator WaitForRandomRooms(WWW www, string type) {
    	yield return www;
    	// check for errors
    	if(!string.IsNullOrEmpty(www.error)) {    
        	// error
        	connectionNotify(true, "Failed to get Rooms");
    		if(notifyOfResult != null) {
				notifyOfResult(type, "false");
			}
    	}
    	else {
        	// no results
        	if(www.text == string.Empty) {
        		connectionNotifyAndClose("No Rooms Found");
        	}
        	else {
				connectionNotifyAndClose("Got Room List");
			}
			if(notifyOfResult != null) {
				notifyOfResult(type, www.text);
			}
    	}
	}
	
	//UPDATE DOWNLOADED ROOMS
	public void updateDownloadedRooms() {
		connectionNotify(true, "Updating Rooms...");
		
		ArrayList downloadedIDs = BuiltRooms.getDownloadedIDs();
			
		WWWForm wwwForm = new WWWForm();
		
		// One "id[]" field is added per downloaded room, so the server receives every ID under the
		// same array-style name.
		for(int i=0; i<downloadedIDs.Count; i++) {
			wwwForm.AddField("id[]", "" + downloadedIDs[i]);
		}
		
		WWW www = new WWW(baseURL + "/api/get_rooms", wwwForm);
		StartCoroutine( WaitForDownloadedRooms(www) );
	}

	public IEnumerator WaitForDownloadedRooms(WWW www) {
    	yield return www;
    	// check for errors
    	if(!string.IsNullOrEmpty(www.error)) {    
        	// error
    		connectionNotifyAndClose("Update failed");
    		if(notifyOfResult != null) {
				notifyOfResult("update", "false");
			}
    	}
    	else {
    		connectionNotify(true, "Updating...");
    		// The response holds one room per line; each line has the room string followed by
    		// "sharedID|title|third field".
    		string[] rooms = www.text.Split('\n');
    		for(int i=0; i<rooms.Length; i++) {
    			if(rooms[i].Length < ROOM_STRING_LENGTH) {
    				continue;
    			}
    			// Lines shorter than the split length were skipped above, so both Substring calls
    			// stay in range.
    			string roomString = rooms[i].Substring(0, ROOM_STRING_LENGTH);
    			string roomDetailString = rooms[i].Substring(ROOM_STRING_LENGTH);
    			
    			
    			int sharedID = -1;
    			int localID = -1;
    			string title = string.Empty;
    			int rating = 0;
    			string[] roomDetails = roomDetailString.Split('|');
    			// A detail part that doesn't split into exactly three fields is ignored, and the
    			// local room is left as it was.
    			if(roomDetails.Length == 3) {
    				int.TryParse(roomDetails[0], out sharedID);
    				localID = BuiltRooms.getLocalIDForDownloadedRoom(sharedID, true);
    				// Only rooms already saved locally are overwritten; a negative local ID means
    				// this shared ID isn't in the downloaded store.
    				if(localID < 0) {
    					continue;
    				}
    				title = roomDetails[1];
    				BuiltRooms.saveRoomString(localID, roomString, title, true);
    			}
    			
    			
    		}
    		connectionNotifyAndClose("Updated");
    		// The room selection scene reloads in shared mode after every successful response,
    		// including one where no line matched.
    		Globals.levelType = "shared";
    		Application.LoadLevel("build_room_selection");
    	}

	}
	
	//MY SHARES
	public void myRoomData() {
		connectionNotify(true, "Getting Rooms...");
		
		// Rooms are listed by owner, using this device's unique identifier, which is also sent as
		// the owner when sharing.
		WWW www = new WWW(baseURL + "/api/get_rooms/for_owner?owner=" + SystemInfo.deviceUniqueIdentifier);
		StartCoroutine( WaitForMyRooms(www, "my_data") );
	}

	public IEnumerator WaitForMyRooms(WWW www, string type) {
    	yield return www;
    	// check for errors
    	if(!string.IsNullOrEmpty(www.error)) {    
        	// error
        	connectionNotifyAndClose("Failed to get rooms");
    		if(notifyOfResult != null) {
				notifyOfResult(type, "false");
			}
    	}
    	else {
        	// no results
        	if(www.text == string.Empty) {
        		connectionNotifyAndClose("No rooms Found");
        	}
        	else {
				connectionNotifyAndClose("Got Data");
			}
			if(notifyOfResult != null) {
				notifyOfResult(type, www.text);
			}
    	}
	}
	
	//RESTORE/ RESYNC
	public void redownloadMyShares() {
		connectionNotify(true, "Getting Rooms...");
		
		WWW www = new WWW(baseURL + "/api/get_rooms/my_shares?owner=" + SystemInfo.deviceUniqueIdentifier);
		StartCoroutine( WaitForRedownloadMyShares(www) );
	}

	public IEnumerator WaitForRedownloadMyShares(WWW www) {
    	yield return www;
    	// check for errors
    	if(!string.IsNullOrEmpty(www.error)) {    
        	// error
        	connectionNotifyAndClose("Failed to get rooms");
    	}
    	else {
        	// no results
        	if(www.text == string.Empty) {
        		connectionNotifyAndClose("No rooms Found");
        	}
        	else {
				connectionNotify(true, "Restoring...");
				
				// Restored rooms go after the existing built rooms, for example with 3 built rooms
				// the first restored one is saved at 4 and the next at 5.
				int availbleRoomNum = BuiltRooms.getNumberOfBuiltRooms(false) + 1;
				Debug.Log(www.text);
    			string[] rooms = www.text.Split('\n');
    			for(int i=0; i<rooms.Length; i++) {
    				if(rooms[i].Length < ROOM_STRING_LENGTH) {
    					continue;
    				}
    				string roomString = rooms[i].Substring(0, ROOM_STRING_LENGTH);
    				string roomDetailString = rooms[i].Substring(ROOM_STRING_LENGTH);

    				int sharedID = -1;
    				int localID = -1;
    				string title = string.Empty;
    				int rating = 0;
    				string[] roomDetails = roomDetailString.Split('|');
    				if(roomDetails.Length == 3) {
    					int.TryParse(roomDetails[0], out sharedID);
						localID = BuiltRooms.getLocalIDForDownloadedRoom(sharedID, false);
						Debug.Log(sharedID);
						Debug.Log(localID);
    					// A positive local ID means this shared ID already has a local room, so it
    					// is not restored again.
    					if(localID > 0) {
    						continue;
    					}

    					title = roomDetails[1];
    					BuiltRooms.saveRoomString(availbleRoomNum, roomString, title, false);
						BuiltRooms.setSharedRoomID(availbleRoomNum, sharedID, false);
						// The slot only advances when a room is actually saved, so skipped lines
						// leave no gaps.
						availbleRoomNum++;
    				}
    			}
				connectionNotifyAndClose("Restored Rooms");
    		
    			// The level type is set to "built" before the scene loads, so the selection screen
    			// opens on the restored rooms.
    			Globals.levelType = "built";
    			Application.LoadLevel("build_room_selection");
			}
    	}
	}
	
	//OPEN BY URL
	public void downloadAndPlayRoom(string url) {
		//just in case
		if(url.Contains("winkelball://download_room")) {
			//get ID
			int sharedID = 0;
			// The ID is everything after the last "=", so "...download_room?id=42" gives 42; text
			// that doesn't parse gives 0.
			string id = url.Substring(url.LastIndexOf("=") + 1);
			int.TryParse(id, out sharedID);
		
			//check downloads
			int downloadedRoomId = BuiltRooms.getLocalIDForDownloadedRoom(sharedID, true);
			// A room that is already downloaded is played from local storage without a network
			// request.
			if(downloadedRoomId > 0) {
				loadDownloadedRoom(downloadedRoomId);
			}
			else {
				connectionNotify(true, "Downloading...");
			
				WWW www = new WWW(baseURL + "/api/get_room?id=" + sharedID);
				StartCoroutine( WaitForDownloadAndPlayRoom(www) );
			}
		}
		
	}

	public IEnumerator WaitForDownloadAndPlayRoom(WWW www) {
    	yield return www;
    	// check for errors
    	if(!string.IsNullOrEmpty(www.error)) {    
        	// error
    		connectionNotifyAndClose("Failed to get Room");
    		if(notifyOfResult != null) {
				notifyOfResult("room", "false");
			}
    	}
    	else {
    		// The achievement and "Room Downloaded" come from the HTTP response alone, before the
    		// body is parsed, so they still happen when the parse below fails.
    		if(incrementAchievement != null) {
    			incrementAchievement("download_rooms", 1);
    		}
    		
    		connectionNotifyAndClose("Room Downloaded");
    		
    		
    		bool success = false;
    		string result = www.text;
    		int newRoomNum = -1;
    	
    		// A body shorter than the split length gives an empty detail string, which splits into
    		// one part and so takes the failure branch.
    		string roomString = result.Length < ROOM_STRING_LENGTH ? string.Empty : result.Substring(0, ROOM_STRING_LENGTH);
    		string roomDetailString = result.Length < ROOM_STRING_LENGTH ? string.Empty : result.Substring(ROOM_STRING_LENGTH);
    		
    		
    		int sharedID = -1;
    		string title = string.Empty;
    		int rating = 0;
    		string[] roomDetails = roomDetailString.Split('|');
    		// Three '|' fields are required: shared ID, title and rating; the rating is parsed
    		// here but not stored.
    		if(roomDetails.Length == 3) {
    			int.TryParse(roomDetails[0], out sharedID);
    			title = roomDetails[1];
    			int.TryParse(roomDetails[2], out rating);
    			
    			success = true;
    			
	    		// The new room takes the next slot after the current downloaded count, and its
	    		// shared ID is recorded in the downloaded list so later URL opens find it locally.
	    		newRoomNum = BuiltRooms.getNumberOfBuiltRooms(true) + 1;
	    		BuiltRooms.saveRoomString(newRoomNum, roomString, title, true);
	    		BuiltRooms.setSharedRoomID(newRoomNum, sharedID, true);
	    		BuiltRooms.addToDownloadedRoomsList(sharedID);
    		}
    		
    		if(success) {
    			// newRoomNum is only valid when success is true; it stays -1 otherwise.
    			loadDownloadedRoom(newRoomNum);
    		}
    		else {
    			connectionNotifyAndClose("Unable to \nPlay Room");
    		} 	
    	}
	}
	
	/// <summary>
	/// Sets the globals the "level" scene reads (room number, shared type, modes off) before
	/// loading it, so these assignments must come first.
	/// </summary>
	private void loadDownloadedRoom(int roomNum) {
		Globals.currentLevel = roomNum;
		Globals.levelType = "shared";
    	// Time is reset to normal speed in case the game was paused when the room was opened.
    	Time.timeScale = 1;
    	Globals.endlessMode = false;
    	Globals.customMode = false;
    	Application.LoadLevel("level");
	}
	
}
