/*
 * An achievement that is either earned or not, stored as "yes" or "no" under the achievement's
 * key. A positive increment marks it earned, and it stays earned until reset. save unlocks it on
 * Google Play, or sends 0 or 100 percent to Game Center.
 */
using UnityEngine;

public class AchievementTask : Achievement
{
	/// <summary>
	/// This initialiser runs before the base constructor calls load, so the stored value replaces
	/// it.
	/// </summary>
	private string completion = "no";

	public AchievementTask(string achievementID, string androidID, string achievementName, string description) : base(achievementID, androidID, achievementName, description)
	{
	}

	public override void incrementProgress(float increment)
	{
		// Zero or negative increments leave the state unchanged. Only reset or load can set it
		// back to "no".
		if (increment > 0f)
		{
			this.completion = "yes";
		}
	}

	public override bool isComplete()
	{
		return this.completion == "yes";
	}

	public float getCompletionPercentage()
	{
		if (this.completion == "yes")
		{
			return 1f;
		}
		return 0f;
	}

	public override void load()
	{
		this.completion = PersistentStorage.loadData(this.achievementKey(), "no");
		this.notified = PersistentStorage.loadData(this.achievementKey() + "_notified", "no");
	}

	public override void loadFromExternal(float progress)
	{
		// Game Center progress is a percent, so any value of 1 or more marks the task earned.
		// External data never downgrades an earned task.
		if (this.completion == "no" && progress >= 1f)
		{
			this.completion = "yes";
			PersistentStorage.saveData(this.achievementKey(), this.completion, false);
		}
	}

	public override void save(bool sendToExternal)
	{
		PersistentStorage.saveData(this.achievementKey(), this.completion, false);
		bool notifyComplete = false;
		if (this.notified == "no" && this.isComplete())
		{
			notifyComplete = true;
		}
		if (sendToExternal)
		{
			if (Application.platform == RuntimePlatform.Android)
			{
				GPAchievement achievement = GooglePlayManager.instance.GetAchievement(this.androidID);
				// Unlocks only when Google Play knows the achievement and it is earned locally.
				if (achievement != null && this.isComplete())
				{
					GooglePlayManager.instance.UnlockAchievementById(achievement.id);
					if (notifyComplete)
					{
						GooglePlayManager.instance.revealAchievement(achievement.id);
					}
				}
			}
			else if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				GameCenterManager.submitAchievement(this.getCompletionPercentage() * 100f, this.achievementID, notifyComplete);
			}
		}
	}

	public override void reset()
	{
		this.completion = "no";
		PersistentStorage.saveData(this.achievementKey(), "no", false);
		if (Application.platform == RuntimePlatform.Android)
		{
			return;
		}
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			return;
		}
	}
}
