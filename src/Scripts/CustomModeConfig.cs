/*
 * Stores the custom-mode switches as static bool fields, which isOn and setOn read and write
 * through reflection by field name.
 */
using UnityEngine;

//The practice mode options; an option is named after its flag.
public static class CustomModeConfig {
	
	public static bool hasStandardBlocks = true;
	public static bool hasTimeAndLives = true;
	public static bool hasSpikes = true;
	public static bool allSpikes = false;
	public static bool isAllBreakable = false;
	public static bool hasMagicBlocks = true;
	public static bool hasMagicGems = true;
	public static bool hasChests = true;
	public static bool hasPowerUps = true;
	public static bool hasScore = true;
	
	public static bool isOn(string option) {
		System.Reflection.FieldInfo flag = typeof(CustomModeConfig).GetField(option);
		// An unknown or wrongly cased name reads as false and is ignored by setOn, because
		// GetField matches the name exactly.
		return flag != null && (bool)flag.GetValue(null);
	}
	
	public static void setOn(string option, bool on) {
		System.Reflection.FieldInfo flag = typeof(CustomModeConfig).GetField(option);
		if (flag != null) {
			flag.SetValue(null, on);
		}
	}
}
