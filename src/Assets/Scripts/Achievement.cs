/*
 * Base class for achievements that keep their progress in local storage. The constructor calls the
 * subclass load. save writes progress back and can also push it to the platform's achievement
 * service.
 */
using UnityEngine;

public abstract class Achievement
{
	public string achievementID;
	public string achievementName;
	public string description;
	public Sprite achievementIcon;
	public string notified;
	public string androidID;

	public Achievement(string achievementID, string androidID, string achievementName, string description)
	{
		this.achievementID = achievementID;
		this.androidID = androidID;
		this.achievementName = achievementName;
		this.description = description;
		// The subclass load runs before the subclass constructor body. Fields that constructor
		// sets, such as a target, are therefore still unassigned during load.
		this.load();
	}

	public abstract void load();

	public abstract void save(bool sendToExternal);

	public abstract bool isComplete();

	public abstract void incrementProgress(float increment);

	public abstract void reset();

	public abstract void loadFromExternal(float progress);

	protected string achievementKey()
	{
		// For example, "total_destroy" gives "achievement_total_destroy". Subclasses add
		// "_notified" to this key for their notification flag.
		return "achievement_" + this.achievementID;
	}
}
