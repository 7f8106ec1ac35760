/*
 * Hides itself unless the level type is "built". A click raises shareRoom with the room ID taken
 * from BuilderGlobals.
 */
using UnityEngine;

public class WinkelBallShare : MonoBehaviour
{
	public static event shareRoomHandler shareRoom;

	public delegate void shareRoomHandler(int roomNum);

	private void Start()
	{
		if (Globals.levelType != "built")
		{
			gameObject.SetActive(false);
		}
	}

	public void OnMouseUp()
	{
		if (shareRoom != null)
		{
			shareRoom(BuilderGlobals.currentlySharingRoom);
		}
	}
}
