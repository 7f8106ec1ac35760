/*
 * Builds the achievement screen. A background of level blocks is laid over the grid first. Then
 * every achievement from the getAllAchievements subscriber becomes a display object with a title,
 * wrapped description, icon and progress text. The objects go, in dictionary order, into one array
 * for the PaginationSetup base, after the per-page count has been set. With no subscriber the
 * background still appears but no pages are built.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AchievementDisplaySetup : PaginationSetup
{
	/// <summary>
	/// Static, so one subscriber answers for every instance; with several subscribers C# returns
	/// only the last one's dictionary.
	/// </summary>
	public static event achievementRetrieveHandler getAllAchievements;
	public delegate Dictionary<string, Achievement> achievementRetrieveHandler();
	public GameObject achievementDisplay;
	/// <summary>
	/// Indexed by each achievement's position in the dictionary's enumeration, so the texture order
	/// must follow that order and cover every achievement.
	/// </summary>
	public Texture[] achievementImages;

	// Use this for initialization
	void Start ()
	{
		showLevelBackground();
		showAchievements();
	}

	private string backgroundSetupString()
	{
		return
			"------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------";
	}

	private void showLevelBackground()
	{
		// The character-to-prefab map comes from the Level component on this same GameObject.
		Level level = (Level)GetComponent("Level");
		Dictionary<char, GameObject> component_map = level.getComponentMap();

		string level_string = backgroundSetupString();
		GameObject next_component = null;
		
		for (int x = 0; x < Globals.xGrids; x++) {
			for (int y = 0; y < Globals.yGrids; y++) {
				// Row-major lookup: cell (x, y) reads character y * xGrids + x, so the string must
				// hold at least xGrids * yGrids characters. A character with no prefab in the map
				// leaves that cell empty.
				int level_string_position = y * Globals.xGrids + x;
				char c = level_string[level_string_position];
				
				if (component_map.TryGetValue(c, out next_component)) {
					GameObject o = (GameObject)Instantiate(next_component, Globals.levelGridPosition(x, y, 1f, true), next_component.transform.rotation);
					o.SetActive(true);
				}
			}
		}

		Globals.addBufferBlocksIfNecessary(component_map, '-');
	}

	private void showAchievements() {
		Dictionary<string, Achievement> achievementHash = null;

		if (getAllAchievements != null) {
			achievementHash = getAllAchievements();
		}
		else {
			return;
		}

		int thisPerPage = 5;
		setThisPerPage(thisPerPage);
		
		GameObject[] masterObjectList = new GameObject[achievementHash.Count];
		
		float horDivide = 3;
		float verDivide = 5;
		float horInset = 0.04f; // in (0.00, 0.25) - i.e. percentage
		float verInset = 0.13f; // in (0.00, 0.25) - i.e. percentage
		float horZone = (1 - 2*horInset)/horDivide;
		float verZone = (1 - 2*verInset)/verDivide;
		
		int achievementNumber = 0;

		int pageNumber = 0;
		int innerIterator = 0;
		
		foreach (KeyValuePair<string, Achievement> keyValPair in achievementHash) {

			// With five per page, achievement 7 lands on page 1 in slot 2; only the slot sets the
			// height, so every page reuses the same five positions.
			pageNumber = achievementNumber / thisPerPage;
			innerIterator = achievementNumber % thisPerPage; //this will still go for the number of zones, and prevent disappearing images

			// Slots step down from the top inset by verZone = (1 - 0.26) / 5 = 0.148: slot 0 sits
			// at y 0.74, slot 1 at 0.592 and slot 4 at 0.148, with x centred at 0.5.
			Vector3 position = new Vector3(0.5f, (1.0f - verInset) - (verZone * innerIterator + verInset), 0);
			                               
			GameObject obj = (GameObject)Instantiate(achievementDisplay, position, Quaternion.identity);			                                    
			Transform t = obj.transform.FindChild("Title");
			GUIText title = (GUIText)t.GetComponent("GUIText");
			title.text = keyValPair.Value.achievementName;
			Transform d = obj.transform.FindChild("Description");
			GUIText description = (GUIText)d.GetComponent("GUIText");
			description.text = formatString(keyValPair.Value.description);

			Transform i = obj.transform.FindChild("Icon");
			GUITexture icon = (GUITexture)i.GetComponent("GUITexture");
			icon.texture = achievementImages[achievementNumber];

			// Completed achievements get a mid-grey icon tint, others a black one.
			if (keyValPair.Value.isComplete()) {
				icon.color = new Color(0.5f, 0.5f, 0.5f);
			}
			else {
				icon.color = new Color(0.0f, 0.0f, 0.0f);
			}

			Transform c = obj.transform.FindChild("Completion");
			GUIText complete = (GUIText)c.GetComponent("GUIText");
			// Only incremental achievements show a count such as 3/10 Complete, and only below
			// full completion; other kinds hide the Completion child.
			if (keyValPair.Value is AchievementIncrement) {
				AchievementIncrement newAchievement = (AchievementIncrement)keyValPair.Value;
				if (newAchievement.getCompletionPercentage() < 1.0) {
					complete.text = ""+newAchievement.currentCompletion+"/"+newAchievement.targetCompletion+" Complete";
				}
				else {
					complete.text = "";
				}
			}
			else {
				c.active = false;
			}
			masterObjectList[achievementNumber] = obj;
			achievementNumber++;
		}
		
		setThisPaginationContent(masterObjectList);
	}

	/// <summary>
	/// Word-wraps at 44 characters per line, counting one space before each word. A word that would
	/// overflow starts a new line and resets the count to its own length. The leading character is
	/// then dropped: "ab cd" builds " ab cd" and returns "ab cd", and an empty string returns
	/// empty.
	/// </summary>
	public string formatString(string s) {
		char[] delimiters = {' '};
		string[] splitString = s.Split(delimiters);
		int numberLeftOnLine = 0;
		string newString = "";
		for (int i = 0; i < splitString.Length; i++) {
			if (numberLeftOnLine + splitString[i].Length + 1 <= 44) {
				newString = newString + " " + splitString[i];
				numberLeftOnLine += splitString[i].Length + 1;
			}
			else {
				newString = newString + "\n" + splitString[i];
				numberLeftOnLine = splitString[i].Length;
			}
		}
		return newString.Remove(0, 1);
	}
}
