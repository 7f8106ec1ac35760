using UnityEngine;

public class WinkelBallShare : MonoBehaviour
{
	public static event shareRoomHandler shareRoom;

	public delegate void shareRoomHandler(int roomNum);

	private void Start()
	{
		if (Globals.levelType != "built")
		{
			base.gameObject.SetActive(false);
		}
	}

	public void OnMouseUp()
	{
		if (WinkelBallShare.shareRoom != null)
		{
			WinkelBallShare.shareRoom(BuilderGlobals.currentlySharingRoom);
		}
	}
}
