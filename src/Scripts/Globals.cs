/*
 * Holds game-wide state in static fields, maps level grid cells to camera positions and stores
 * progress through PersistentStorage. Grid cell size is computed from the main camera the first
 * time levelGridPosition runs, then cached. On wider screens the grid gains extra columns, and
 * addBufferBlocksIfNecessary fills them by asking levelGridPosition for columns outside
 * 0..xGrids-1. Star keys are picked by levelType, so it must be set before stars are read or
 * written.
 */
using UnityEngine;
using System.Collections.Generic;

public static class Globals {

	public static int cumulativePoints = 0;
	public static bool boundInitiated = false;
	public static bool facebookInited = false;
	public static bool endlessMode = false;
	public static bool regeneratingEndless = false;
	public static bool customMode = false;
	public static bool ballActive = false;
	public static int starsEarned = 0;
	public static bool levelIsOver = false;
	public static bool externalGameCenterAvailable = false;
	public static bool externalStoreLoaded = false;
	/// <summary>
	/// Cell size in screen pixels; zero means not yet computed, and setGridPixels only recomputes
	/// while either value is zero.
	/// </summary>
	private static float gridPixelsX = 0;
	private static float gridPixelsY = 0;
	
	
	
	/// <summary>
	/// Horizontal shift that centres the standard columns when extra columns are added on wider
	/// aspect ratios.
	/// </summary>
	private static float gridOffsetX =0;
	private static float gridOffsetY =0;
	
	public static bool isShuttingDown = false;
	public static bool spikeSwitchHit = false;
	public static bool powerUpUsed = false;
	
	public static int currentLevel = 1;
	public static string levelType = "regular";
	public static int maxLevel = 40;
	public static int freeLevels = 8;
	public static string levelStatus = "in_progress";
	public static string communitySearchType = "top";
	public static int xGrids = 21;
	public static int yGrids = 16;
	public static float targetWidth = 1024;
	public static float targetHeight = 768;
	public static bool soundOn = true;
	public static int lastLevelPlayed = -1;
	
	/// <summary>
	/// Resets per-level flags before a level starts; lastLevelPlayed goes back to -1.
	/// </summary>
	public static void setLevelStartDefaults()
	{			
		ballActive = false;
		starsEarned = 0;
		levelIsOver = false;
		
		isShuttingDown = false;
		lastLevelPlayed = -1;
		
		spikeSwitchHit = false;
		powerUpUsed = false;
	}
	
	/// <summary>
	/// Returns the centre of a cell with y flipped so row 0 is the top row. At 1024x768 (aspect
	/// 1.33, no modifier), gridPixelsX = 1024/21 ≈ 48.76 and gridPixelsY = 48, so cell (0,0) is
	/// screen point (24.38, 744). With screenToWorld false, it finds the world point first and
	/// converts that to viewport coordinates; z is always replaced by zPos.
	/// </summary>
	public static Vector3 levelGridPosition(float xGrid, float yGrid, float zPos = 1, bool screenToWorld = true)
	{
		setGridPixels();
		
		Vector3 pos;
		if (screenToWorld)
		{
			pos = (Camera.main.ScreenToWorldPoint(
				new Vector3(
					gridPixelsX * xGrid + gridPixelsX / 2f + gridOffsetX,
					gridPixelsY * (yGrids - yGrid) - gridPixelsY / 2f,
					zPos
				)				
			));
		}
		else
		{
			// Recursion passes true, so it goes only one level deep.
			pos = (Camera.main.WorldToViewportPoint(levelGridPosition(xGrid,yGrid,zPos,true)));
		}
		pos.z = zPos;
		return pos;
		
	}
	
	private static void setGridPixels()
	{
		if(gridPixelsX == 0 || gridPixelsY == 0)
		{
			float width =  Camera.main.pixelWidth;
			float height = Camera.main.pixelHeight;
			
			int modifier = 0;
			int offsetModifier = 1;
			
			float aspect = getCurrentAspectRatio();
			// At 960x640 (aspect 1.5) modifier is 3, giving gridPixelsX = 960/24 = 40 and
			// gridOffsetX = 40*3/2 = 60. Aspects of 1.8 or more get no modifier.
			if(aspect > 1.45f && aspect < 1.6f)
			{
				modifier = 3;
				offsetModifier = 3;
			}
			if(aspect >= 1.6f && aspect < 1.8f)
			{
				modifier = 7;
				offsetModifier = 7;
			}
			
			gridPixelsX = width / (xGrids + modifier);
			gridPixelsY = height / yGrids;
			
			if(modifier != 0)
			{
				gridOffsetX = gridPixelsX * offsetModifier / 2f;
			}
			else
			{
				gridOffsetX = 0;
			}
		}
	}
	/// <summary>
	/// Uses the same aspect ranges as setGridPixels, so both must change together. With modifier -3
	/// it places clones in columns -3..-1 and 21..23, for every row. If fillChar has no entry in
	/// componentMap, nothing is created.
	/// </summary>
	public static void addBufferBlocksIfNecessary(Dictionary<char, GameObject> componentMap, char fillChar = '-')
	{
		float aspect = getCurrentAspectRatio();
		int modifier = 0;
		if(aspect > 1.45f && aspect < 1.6f)
		{
			modifier = -3;
		}
		if(aspect >= 1.6f && aspect < 1.8f)
		{
			modifier = -7;
		}
		
		if(modifier != 0)
		{
			for(int xIndex = modifier; xIndex < 0; xIndex++)
			{
				for(int yIndex = 0; yIndex < yGrids; yIndex++)
				{
					GameObject baseObject = null;
					if(componentMap.TryGetValue(fillChar, out baseObject))
					{
						GameObject component = (GameObject) Object.Instantiate(baseObject, levelGridPosition(xIndex,yIndex), baseObject.transform.rotation);
						component.SetActive(true);
					}
				}
			}
			for(int xIndex = xGrids; xIndex < xGrids + Mathf.Abs(modifier); xIndex++)
			{
				for(int yIndex = 0; yIndex < yGrids; yIndex++)
				{
					GameObject baseObject = null;
					if(componentMap.TryGetValue(fillChar, out baseObject))
					{
						GameObject component = (GameObject) Object.Instantiate(baseObject, levelGridPosition(xIndex,yIndex), baseObject.transform.rotation);
						component.SetActive(true);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Only raises the stored count; equal or lower values are ignored.
	/// </summary>
	public static void setStarsEarnedForLevel(int level, int stars)
	{
		int starsForLevel = getStarsEarnedForLevel(level);
		if(stars > starsForLevel)
		{
			if(levelType == "built")
			{
				PersistentStorage.saveData(BuiltRooms.builtRoomsPrefix + "stars_" + level, stars);
			}
			else if(levelType == "shared")
			{
				PersistentStorage.saveData(BuiltRooms.sharedRoomsPrefix + "stars_" + level, stars);
			}
			else
			{
				PersistentStorage.saveData("level_stars_" + level, stars);
			}
		}
	}
	
	public static int getStarsEarnedForLevel(int level)
	{
		if(levelType == "built")
		{
			return PersistentStorage.loadData(BuiltRooms.builtRoomsPrefix + "stars_" + level, 0);
		}
		else if(levelType == "shared")
		{
			return PersistentStorage.loadData(BuiltRooms.sharedRoomsPrefix + "stars_" + level, 0);
		}
		return PersistentStorage.loadData("level_stars_" + level, 0);
	}
	
	/// <summary>
	/// Only a new best is saved, and only then is it submitted to the Android or iPhone
	/// leaderboard, if available.
	/// </summary>
	public static void setHighScore(int score)
	{
		int highScore = getHighScore();
		if(score > highScore)
		{
			PersistentStorage.saveData("high_score", score);
			
			if(externalGameCenterAvailable)
			{
				if(Application.platform == RuntimePlatform.Android)
				{
					SA_Singleton<GooglePlayManager>.instance.submitScoreById("GOOGLE_PLAY_LEADERBOARD_ID", score);
				}
				else if(Application.platform == RuntimePlatform.IPhonePlayer)
				{
					GameCenterManager.reportScore(score, "endless_highscore");
				}
			}
		}
	}
	
	public static int getHighScore()
	{
		return PersistentStorage.loadData("high_score", 0);
	}
	/// <summary>
	/// True only when the stored value is exactly "yes".
	/// </summary>
	public static bool isPaidFor()
	{
		return PersistentStorage.isEqual("full_version", "yes");
	}
	
	public static void setPaidFor(bool paid)
	{
		if(paid)
		{
			PersistentStorage.saveData("full_version", "yes");
		}
		else
		{
			PersistentStorage.saveData("full_version", "no");
		}
	}
	
	/// <summary>
	/// While paused (timeScale 0) everything counts as out of bounds. Only y is checked, with -9
	/// and 9 inclusive.
	/// </summary>
	public static bool isInGameBounds(Vector2 pos)
	{
		if(Time.timeScale == 0f)
		{
			return false;
		}
		if(pos.y < -9f)
		{
			return false;
		}
		if(pos.y > 9f)
		{
			return false;
		}
		return true;
	}
	
	public static bool isRegeneratingEndless()
	{
		return regeneratingEndless;		
	}
	
	public static Resolution getCurrentResolution()
	{
		return Screen.currentResolution;
	}
	
	public static int getCurrentResolutionHeight()
	{
		return Screen.height;
	}
	
	public static int getCurrentResolutionWidth()
	{
		return Screen.width;
	}
	
	/// <summary>
	/// Uses the window size from Screen.width and Screen.height, not currentResolution.
	/// </summary>
	public static float getCurrentAspectRatio()
	{
		return (float)getCurrentResolutionWidth() / (float)getCurrentResolutionHeight();
	}
}
