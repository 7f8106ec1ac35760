/*
 * Static state shared by the room builder and its popups: per-type block counts that
 * BlockTypeSelector checks against its limits, the selected block, popup state, and room numbers
 * for the edit, delete, rate and share actions, where -1 means none.
 */
using UnityEngine;

public static class BuilderGlobals {
	
	public static int numberOfKeys;
	public static int numberOfEntries;
	public static int numberOfExits;
	public static int numberOfStars;
	
	public static int currentlySelectedArrayPos = 43;
	public static char currentlySelectedChar = ' ';
	
	public static bool popUpShowing = true;
	
	public static int currentlyEditingRoom = 1;
	public static string currentRoomTitle = "";
	public static string popupStatus = "showing";
	
	public static int currentlyDeletingRoom = -1;
	public static int lastRoomDeleted = -1;
	
	public static int currentlyRatingRoom = -1;
	public static int currentlySharingRoom = -1;
	
	/// <summary>
	/// Resets only the four block counters; the selection and room numbers keep their values.
	/// </summary>
	public static void setDefaults() {
		numberOfKeys = 0;
		numberOfEntries = 0;
		numberOfExits = 0;
		numberOfStars = 0;
	}
}
