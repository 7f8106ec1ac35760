/*
 * Counts progress toward a numeric target. The count is stored locally and mirrored to Google Play
 * or Game Center on save. incrementProgress clamps the count so it never goes past the target.
 */
using UnityEngine;

public class AchievementIncrement : Achievement
{
	public float currentCompletion;
	public float targetCompletion;

	public AchievementIncrement(string achievementID, string androidID, string achievementName, string description, float targetCompletion) : base(achievementID, androidID, achievementName, description)
	{
		this.targetCompletion = targetCompletion;
	}

	/// <summary>
	/// Returns a fraction, 0 to 1 while the count stays clamped. For example, 10 of 50 gives 0.2.
	/// </summary>
	public float getCompletionPercentage()
	{
		return this.currentCompletion / this.targetCompletion;
	}

	public override bool isComplete()
	{
		return this.currentCompletion >= this.targetCompletion;
	}

	public override void incrementProgress(float increment)
	{
		// For example, with target 20 and count 19, adding 5 gives 24, which is clamped back to
		// 20.
		this.currentCompletion += increment;
		if (this.currentCompletion > this.targetCompletion)
		{
			this.currentCompletion = this.targetCompletion;
		}
	}

	public override void load()
	{
		this.currentCompletion = PersistentStorage.loadData(this.achievementKey(), 0f);
		this.notified = PersistentStorage.loadData(this.achievementKey() + "_notified", "no");
	}

	public override void loadFromExternal(float progress)
	{
		// External progress arrives as a percent. It is taken only when the local count is
		// incomplete and not ahead. For example, with target 50 and local 10 (0.2), an external 40
		// gives 0.4, so the count becomes 20 and is stored.
		if (this.getCompletionPercentage() < 1f && progress / 100f >= this.getCompletionPercentage())
		{
			this.currentCompletion = progress / 100f * this.targetCompletion;
			PersistentStorage.saveData(this.achievementKey(), this.currentCompletion);
		}
	}

	public override void save(bool sendToExternal)
	{
		// The count is always written locally before any external report.
		PersistentStorage.saveData(this.achievementKey(), this.currentCompletion);
		bool notifyComplete = false;
		if (this.notified == "no" && this.isComplete())
		{
			notifyComplete = true;
		}
		if (sendToExternal)
		{
			if (Application.platform == RuntimePlatform.Android)
			{
				// Targets above 10000, such as the 50000 score, are not stepped. They are only
				// reported once complete.
				if (this.targetCompletion > 10000f)
				{
					if (this.isComplete())
					{
						GooglePlayManager.instance.reportAchievement(this.androidID);
					}
				}
				else
				{
					GPAchievement achievement = GooglePlayManager.instance.GetAchievement(this.androidID);
					if (achievement != null)
					{
						int currentSteps = achievement.currentSteps;
						if (currentSteps < 0)
						{
							currentSteps = 0;
						}
						// Sends only the difference from the service's step count, with negative
						// steps treated as 0. For example, local 37 against 30 reported steps
						// sends 7.
						int incrementAmount = (int)this.currentCompletion - currentSteps;
						GooglePlayManager.instance.IncrementAchievementById(achievement.id, incrementAmount);
					}
				}
				if (notifyComplete)
				{
					GooglePlayManager.instance.revealAchievement(this.androidID);
				}
			}
			else if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				// Game Center takes a percentage, so the fraction is scaled by 100.
				GameCenterManager.submitAchievement(this.getCompletionPercentage() * 100f, this.achievementID, notifyComplete);
			}
		}
	}

	public override void reset()
	{
		this.currentCompletion = 0f;
		PersistentStorage.saveData(this.achievementKey(), 0f);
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
