/*
 * Holds every achievement in a dictionary keyed by ID and connects it to gameplay and to the
 * platform service. Start builds the dictionary from local storage. Then, unless the static
 * isLoaded flag is already set, it connects to Google Play or Game Center. Gameplay events raised
 * elsewhere update the achievements in memory. The level-end save event derives the star
 * achievements, then persists and reports every achievement. On iOS, the achievement list loaded
 * from Game Center is merged in through loadFromExternal.
 */
using System.Collections.Generic;
using UnionAssets.FLE;
using UnityEngine;

public class AchievementManager : MonoBehaviour
{
	/// <summary>
	/// Keys are the achievement IDs, which are also the IDs registered with Game Center. Every
	/// event lookup goes through this map.
	/// </summary>
	private Dictionary<string, Achievement> achievements;
	/// <summary>
	/// Static, so it survives scene reloads. It becomes true once the player authenticates, and
	/// later instances then skip reconnecting.
	/// </summary>
	public static bool isLoaded = false;
	/// <summary>
	/// Raised when Google Play reports a disconnect, so listeners can tell the player the service
	/// is unavailable.
	/// </summary>
	public static event externalServicesNotificationHandler notifyGameCenterIsUnavailable;

	public delegate void externalServicesNotificationHandler();

	private void Start()
	{
		// The local dictionary is built before any connection attempt, so gameplay events are
		// handled even if no service ever connects.
		this.loadAll();
		if (!isLoaded)
		{
			this.loadExternalService();
		}
	}

	private void loadExternalService()
	{
		this.registerExternalAchievements();
		// Android connects and waits for the connect and disconnect events. iOS initialises Game
		// Center and also listens for its achievement list, so that remote progress can be merged.
		if (Application.platform == RuntimePlatform.Android)
		{
			AndroidNativeSettings.Instance.EnableGamesAPI = true;
			GooglePlayConnection.instance.connect();
			GooglePlayConnection.instance.addEventListener("player_connected", new EventHandlerFunction(setExternalServiceAuthenticated));
			GooglePlayConnection.instance.addEventListener("player_disconnected", new EventHandlerFunction(setExternalServiceNotAuthenticated));
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			GameCenterManager.init();
			GameCenterManager.dispatcher.addEventListener("game_center_player_authenticated", new EventHandlerFunction(setExternalServiceAuthenticated));
			GameCenterManager.dispatcher.addEventListener("game_center_achievements_loaded", new EventHandlerFunction(this.loadExternalAchievements));
		}
	}

	private void OnDestroy()
	{
		GooglePlayConnection.instance.removeEventListener("player_connected", new EventHandlerFunction(setExternalServiceAuthenticated));
		GooglePlayConnection.instance.removeEventListener("player_disconnected", new EventHandlerFunction(setExternalServiceNotAuthenticated));
		GameCenterManager.dispatcher.removeEventListener("game_center_player_authenticated", new EventHandlerFunction(setExternalServiceAuthenticated));
		GameCenterManager.dispatcher.removeEventListener("game_center_achievements_loaded", new EventHandlerFunction(this.loadExternalAchievements));
	}

	private static void setExternalServiceAuthenticated()
	{
		// Saves read this flag to decide whether to report externally. On Android, authentication
		// also requests the player's achievements from Google Play.
		Globals.externalGameCenterAvailable = true;
		isLoaded = true;
		if (Application.platform == RuntimePlatform.Android)
		{
			GooglePlayManager.instance.LoadAchievements();
		}
	}

	private static void setExternalServiceNotAuthenticated()
	{
		// Listeners are told before the flags are cleared.
		if (notifyGameCenterIsUnavailable != null)
		{
			notifyGameCenterIsUnavailable();
		}
		Globals.externalGameCenterAvailable = false;
		// Clearing isLoaded lets the next AchievementManager Start try to connect again.
		isLoaded = false;
	}

	private void registerExternalAchievements()
	{
		// Registration only happens when the service is already flagged available. Android
		// registers nothing here.
		if (!Globals.externalGameCenterAvailable)
		{
			return;
		}
		if (Application.platform == RuntimePlatform.Android)
		{
			return;
		}
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// These IDs match the dictionary keys built in loadAll, which loadExternalAchievements
			// relies on when it indexes by template ID.
			GameCenterManager.registerAchievement("total_destroy");
			GameCenterManager.registerAchievement("crystal_destroy");
			GameCenterManager.registerAchievement("chest_destroy");
			GameCenterManager.registerAchievement("powerup_destroy");
			GameCenterManager.registerAchievement("score_50000");
			GameCenterManager.registerAchievement("1_star_earned");
			GameCenterManager.registerAchievement("2_star_earned");
			GameCenterManager.registerAchievement("3_star_earned");
			GameCenterManager.registerAchievement("4_star_earned");
			GameCenterManager.registerAchievement("5_star_earned");
			GameCenterManager.registerAchievement("over_9000");
			GameCenterManager.registerAchievement("room_6");
			GameCenterManager.registerAchievement("room_7");
			GameCenterManager.registerAchievement("room_16");
			GameCenterManager.registerAchievement("room_17");
			GameCenterManager.registerAchievement("room_23");
			GameCenterManager.registerAchievement("room_24");
			GameCenterManager.registerAchievement("room_25");
			GameCenterManager.registerAchievement("room_32");
			GameCenterManager.registerAchievement("room_33");
			GameCenterManager.registerAchievement("room_34");
			GameCenterManager.registerAchievement("room_38");
			GameCenterManager.registerAchievement("room_40");
			GameCenterManager.registerAchievement("share_rooms");
			GameCenterManager.registerAchievement("download_rooms");
		}
	}

	private void loadExternalAchievements()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			return;
		}
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// Each Game Center entry is looked up by its ID in the dictionary, so the two ID lists
			// must stay in step. Progress is passed through exactly as Game Center reports it.
			foreach (AchievementTemplate template in GameCenterManager.achievements)
			{
				this.achievements[template.id].loadFromExternal(template.progress);
			}
		}
	}

	private void loadAll()
	{
		// Each call creates a new dictionary, and every constructor reads its saved state. Calling
		// this again therefore replaces the in-memory objects with their persisted values.
		this.achievements = new Dictionary<string, Achievement>();
		// Each entry takes the dictionary and Game Center ID, the Google Play ID, a title and a
		// description. Counter entries also take the count needed to complete.
		AchievementIncrement achievementIncrement = new AchievementIncrement("total_destroy", "ACHIEVEMENT_ID_PLACEHOLDER_01", "Mass Destruction", "Destroy 5000 blocks", 5000f);
		this.achievements.Add("total_destroy", achievementIncrement);
		achievementIncrement = new AchievementIncrement("crystal_destroy", "ACHIEVEMENT_ID_PLACEHOLDER_02", "Ooh Shiny", "Destroy 100 Crystals", 100f);
		this.achievements.Add("crystal_destroy", achievementIncrement);
		achievementIncrement = new AchievementIncrement("chest_destroy", "ACHIEVEMENT_ID_PLACEHOLDER_03", "What Is In Here?", "Destroy 50 Chests", 50f);
		this.achievements.Add("chest_destroy", achievementIncrement);
		achievementIncrement = new AchievementIncrement("powerup_destroy", "ACHIEVEMENT_ID_PLACEHOLDER_04", "With Our Powers Combined", "Collect 30 Power Ups", 30f);
		this.achievements.Add("powerup_destroy", achievementIncrement);
		achievementIncrement = new AchievementIncrement("score_50000", "ACHIEVEMENT_ID_PLACEHOLDER_05", "What A Score", "Collect 50000 points in endless mode", 50000f);
		this.achievements.Add("score_50000", achievementIncrement);
		// Task achievements have no target: they are either earned or not.
		AchievementTask achievementTask = new AchievementTask("1_star_earned", "ACHIEVEMENT_ID_PLACEHOLDER_06", "One Star Wonder", "Achieve 1 star for every room");
		this.achievements.Add("1_star_earned", achievementTask);
		achievementTask = new AchievementTask("2_star_earned", "ACHIEVEMENT_ID_PLACEHOLDER_07", "Two For The Show", "Achieve 2 stars for every room");
		this.achievements.Add("2_star_earned", achievementTask);
		achievementTask = new AchievementTask("3_star_earned", "ACHIEVEMENT_ID_PLACEHOLDER_08", "Three Is A Charm", "Achieve 3 stars for every room");
		this.achievements.Add("3_star_earned", achievementTask);
		achievementTask = new AchievementTask("4_star_earned", "ACHIEVEMENT_ID_PLACEHOLDER_09", "Four For All", "Achieve 4 stars for every room");
		this.achievements.Add("4_star_earned", achievementTask);
		achievementTask = new AchievementTask("5_star_earned", "ACHIEVEMENT_ID_PLACEHOLDER_10", "Give Me Five", "Achieve 5 stars for every room");
		this.achievements.Add("5_star_earned", achievementTask);
		achievementTask = new AchievementTask("over_9000", "ACHIEVEMENT_ID_PLACEHOLDER_11", "It's Over 9000", "Get a score over 9000 in endless mode");
		this.achievements.Add("over_9000", achievementTask);
		achievementTask = new AchievementTask("room_6", "ACHIEVEMENT_ID_PLACEHOLDER_12", "Watch For The Spikes", "Complete room 6 with 5 stars and no lives lost");
		this.achievements.Add("room_6", achievementTask);
		achievementTask = new AchievementTask("room_7", "ACHIEVEMENT_ID_PLACEHOLDER_13", "In A Hurry?", "Complete room 7 with 5 stars and 20 or more seconds left");
		this.achievements.Add("room_7", achievementTask);
		achievementTask = new AchievementTask("room_16", "ACHIEVEMENT_ID_PLACEHOLDER_14", "Home Wrecker", "Destroy all of the blocks in room 16");
		this.achievements.Add("room_16", achievementTask);
		achievementTask = new AchievementTask("room_17", "ACHIEVEMENT_ID_PLACEHOLDER_15", "Everything Must Go", "Destroy all of the boxes in room 17");
		this.achievements.Add("room_17", achievementTask);
		achievementTask = new AchievementTask("room_23", "ACHIEVEMENT_ID_PLACEHOLDER_16", "Switch It Up", "Complete room 23 without hitting a switch");
		this.achievements.Add("room_23", achievementTask);
		achievementTask = new AchievementTask("room_24", "ACHIEVEMENT_ID_PLACEHOLDER_17", "The Hard Way", "Complete room 24 with 5 stars and no lives lost");
		this.achievements.Add("room_24", achievementTask);
		achievementTask = new AchievementTask("room_25", "ACHIEVEMENT_ID_PLACEHOLDER_18", "Use The Force", "Complete room 25 without hitting a switch");
		this.achievements.Add("room_25", achievementTask);
		achievementTask = new AchievementTask("room_32", "ACHIEVEMENT_ID_PLACEHOLDER_19", "Through The Mud", "Complete room 32 without using a power up");
		this.achievements.Add("room_32", achievementTask);
		achievementTask = new AchievementTask("room_33", "ACHIEVEMENT_ID_PLACEHOLDER_20", "Speed Run", "Complete room 33 with 10 or more seconds left");
		this.achievements.Add("room_33", achievementTask);
		achievementTask = new AchievementTask("room_34", "ACHIEVEMENT_ID_PLACEHOLDER_21", "You Have No Power Here", "Complete room 34 without using a power up");
		this.achievements.Add("room_34", achievementTask);
		achievementTask = new AchievementTask("room_38", "ACHIEVEMENT_ID_PLACEHOLDER_22", "Seems Unnecessary", "Destroy all of the blocks in room 38");
		this.achievements.Add("room_38", achievementTask);
		achievementTask = new AchievementTask("room_40", "ACHIEVEMENT_ID_PLACEHOLDER_23", "Life On The Edge", "Complete room 40 with 5 stars and no lives lost");
		this.achievements.Add("room_40", achievementTask);
		achievementIncrement = new AchievementIncrement("share_rooms", "ACHIEVEMENT_ID_PLACEHOLDER_24", "Oversharer", "Share 20 rooms that you built", 20f);
		this.achievements.Add("share_rooms", achievementIncrement);
		achievementIncrement = new AchievementIncrement("download_rooms", "ACHIEVEMENT_ID_PLACEHOLDER_25", "Collector", "Download 20 rooms from the community", 20f);
		this.achievements.Add("download_rooms", achievementIncrement);
	}

	private void OnEnable()
	{
		// While enabled, this instance receives gameplay, level-end, display, reset and sharing
		// events. OnDisable removes the same set of subscriptions.
		Destructible.objectDestroyedByBall += new Destructible.ballDestroyHandler(this.incrementAchievement);
		LevelOver.saveAchievements += new LevelOver.achievementSaveHandler(this.saveAll);
		LevelOver.addToAchievement += new LevelOver.achievementIncrementHandler(this.incrementAchievement);
		LevelOver.taskAchieved += new LevelOver.achievementTaskHandler(this.setAchievementEarned);
		AchievementDisplaySetup.getAllAchievements += new AchievementDisplaySetup.achievementRetrieveHandler(this.getAllAchievements);
		CustomModeSetup.getAllAchievements += new CustomModeSetup.achievementRetrieveHandler(this.getAllAchievements);
		AchievementReset.resetAchievements += new AchievementReset.achievementResetHandler(this.resetAll);
		ShareConnector.incrementAchievement += new ShareConnector.achievementIncrementHandler(this.incrementAchievementAndSave);
	}

	private void OnDisable()
	{
		Destructible.objectDestroyedByBall -= new Destructible.ballDestroyHandler(this.incrementAchievement);
		LevelOver.saveAchievements -= new LevelOver.achievementSaveHandler(this.saveAll);
		LevelOver.addToAchievement -= new LevelOver.achievementIncrementHandler(this.incrementAchievement);
		LevelOver.taskAchieved -= new LevelOver.achievementTaskHandler(this.setAchievementEarned);
		AchievementDisplaySetup.getAllAchievements -= new AchievementDisplaySetup.achievementRetrieveHandler(this.getAllAchievements);
		CustomModeSetup.getAllAchievements -= new CustomModeSetup.achievementRetrieveHandler(this.getAllAchievements);
		AchievementReset.resetAchievements -= new AchievementReset.achievementResetHandler(this.resetAll);
		ShareConnector.incrementAchievement -= new ShareConnector.achievementIncrementHandler(this.incrementAchievementAndSave);
	}

	private void incrementAchievement(string achievementID, float increment)
	{
		// Progress made in custom mode is ignored.
		if (Globals.customMode)
		{
			return;
		}
		Achievement achievement = null;
		// Only counter achievements respond. An unknown ID or a task ID does nothing.
		if (this.achievements.TryGetValue(achievementID, out achievement) && achievement is AchievementIncrement)
		{
			achievement.incrementProgress(increment);
		}
	}

	/// <summary>
	/// Unlike incrementAchievement, this ignores custom mode and saves at once. It reports
	/// externally when the service is flagged available.
	/// </summary>
	private void incrementAchievementAndSave(string achievementID, float increment)
	{
		Achievement achievement = null;
		if (this.achievements.TryGetValue(achievementID, out achievement) && achievement is AchievementIncrement)
		{
			achievement.incrementProgress(increment);
			achievement.save(Globals.externalGameCenterAvailable);
		}
	}

	private void setAchievementEarned(string achievementID)
	{
		if (Globals.customMode)
		{
			return;
		}
		Achievement achievement = null;
		// Only task achievements are marked. The 1f only needs to be positive.
		if (this.achievements.TryGetValue(achievementID, out achievement) && achievement is AchievementTask)
		{
			achievement.incrementProgress(1f);
		}
	}

	private void saveAll()
	{
		if (Globals.customMode)
		{
			return;
		}
		// Starts at the maximum of 5 and keeps the minimum over all levels. For example, levels
		// with 5, 3 and 4 stars give 3. A level with 0 stars ends the scan early, because no star
		// achievement can then be earned.
		int fewestStars = 5;
		for (int i = 1; i <= Globals.maxLevel; i++)
		{
			fewestStars = Mathf.Min(Globals.getStarsEarnedForLevel(i), fewestStars);
			if (fewestStars < 1)
			{
				break;
			}
		}
		// Marks each star achievement up to the lowest count, so 3 earns 1_star_earned through
		// 3_star_earned. If maxLevel is 0, the count stays 5 and all five are marked.
		for (int j = 1; j <= fewestStars; j++)
		{
			this.setAchievementEarned(j + "_star_earned");
		}
		foreach (KeyValuePair<string, Achievement> entry in this.achievements)
		{
			// Every achievement is written locally. Each is also reported externally when the
			// service is flagged available.
			entry.Value.save(Globals.externalGameCenterAvailable);
		}
	}

	public void resetAll()
	{
		// Local progress is cleared for every achievement. Only iOS also clears the remote record.
		foreach (KeyValuePair<string, Achievement> entry in this.achievements)
		{
			entry.Value.reset();
		}
		if (Application.platform == RuntimePlatform.Android)
		{
			return;
		}
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			GameCenterManager.resetAchievements();
		}
	}

	public Dictionary<string, Achievement> getAllAchievements()
	{
		// Reloads from storage before returning, so callers see persisted progress. This also
		// replaces the manager's dictionary, dropping any counts not yet saved.
		this.loadAll();
		return this.achievements;
	}
}
