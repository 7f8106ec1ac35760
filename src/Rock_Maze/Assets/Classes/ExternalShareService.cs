/*
 * On click, raises the static shareRoom event with the room currently being shared and this
 * button's service name.
 */
using UnityEngine;

public class ExternalShareService : MonoBehaviour {
	
	public static event shareRoomHandler shareRoom;
	public delegate void shareRoomHandler(int roomNum, string service);
	
	public static event connectingNotificationCloseHandler notifyOfConnectionAndClose;
	public delegate void connectingNotificationCloseHandler (string text);
	
	public string serviceName = string.Empty;

	void OnMouseUp() {
		prepShare();
	}
	
	public void prepShare() {
		// With no subscribers the click does nothing.
		if (shareRoom != null) {
			shareRoom(BuilderGlobals.currentlySharingRoom, serviceName);
		}
	}
	
}
