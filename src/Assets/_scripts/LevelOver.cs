/*
 * Tracks the remaining required destructibles and handles the end of a level, raised by the timer,
 * balls-left and exit-door endLevel events. In endless mode a success rebuilds the room through
 * the LevelSetup on the same object and play continues. Any other ending stops the music, plays
 * the level-over clip, hides the pause button, shows a menu, sends analytics events and grants
 * achievements. Score, ball and time values come from subscribers of its own static query events,
 * each checked for null first.
 */
using UnityEngine;

public class LevelOver : MonoBehaviour {
	
	public delegate int getScoreHandler();
	public static event getScoreHandler getScore;
	
	public delegate void musicHandler(string action);
	public static event musicHandler setPlayback;
	
	public AudioClip levelOverSound;
		
	/// <summary>
	/// Set from LevelSetup's count of destruction-required objects and lowered by one per destroyed
	/// object; it can go below zero.
	/// </summary>
	public int objectsToDestroy;

	public GameObject failureMenu;
	public GameObject successMenu;
	public GameObject endGameMenu;
	public GameObject pauseButton;
	
	public delegate void endlessHandler();
	public static event endlessHandler endlessRestart;
	
	
	public delegate void achievementSaveHandler();
	public static event achievementSaveHandler saveAchievements;
		
	public delegate void achievementIncrementHandler(string achievementID, float increment);
	public static event achievementIncrementHandler addToAchievement;
	
	public delegate void achievementTaskHandler(string achievementID);
    public static event achievementTaskHandler taskAchieved;
	
	public delegate int ballsLeftHandler();
    public static event ballsLeftHandler getBallsLeft;
	
	public delegate int timeLeftHandler();
    public static event timeLeftHandler getTimeLeft;
	
    void OnEnable() {
		Destructible.objectDestroyed += objectDestroyed;
		LevelSetup.setNumberOfObjectsToDestroy += setNumberOfObjectsToDestroy;
		Timer.endLevel += endLevel;
		BallsLeft.endLevel += endLevel;
		ExitDoor.endLevel += endLevel;
    }
	
	void OnDisable(){
		Destructible.objectDestroyed -= objectDestroyed;
		LevelSetup.setNumberOfObjectsToDestroy -= setNumberOfObjectsToDestroy;
		Timer.endLevel -= endLevel;
		BallsLeft.endLevel -= endLevel;
		ExitDoor.endLevel -= endLevel;
    }
	
	void objectDestroyed(){
		objectsToDestroy--; // subtract a destructible from set
			
		
		// Only room achievements are granted here, and reaching zero does not end the level. The
		// levelStatus check stops a destruction that happens after endLevel from granting them.
		if(Globals.levelStatus == "in_progress" && objectsToDestroy <= 0){
			if(Globals.levelType == "regular"){
				if(Globals.currentLevel == 16) {
					if(taskAchieved != null){
                    	taskAchieved("room_16");
                	}
				}
				else if(Globals.currentLevel == 17) {
					if(taskAchieved != null){
                    	taskAchieved("room_17");
                	}
				}
				else if(Globals.currentLevel == 38){
					if(taskAchieved != null){
                    	taskAchieved("room_38");
                	}
				}
				
			}
		}
		
		
	}
	
	
	void setNumberOfObjectsToDestroy(int toDestroy){
		objectsToDestroy = toDestroy;
	}
	
	
	void endLevel(bool success){
		
		Globals.levelStatus = "end_level";
		// An endless success clears this flag again below, so only a failure or a regular-mode
		// ending leaves it set.
		Globals.levelIsOver = true; // this is a global to notify level setup to generate a new random level now
		
		if(Globals.endlessMode) {
			if(success){
				Globals.levelIsOver = false; // don't regen if in endless
				LevelSetup levelSetup = 
					(LevelSetup)GetComponent("LevelSetup");
				levelSetup.regenerateEndless();
				if(endlessRestart != null){
		           endlessRestart();
		        }
				// Status returns to in_progress only on this path; every other ending leaves it at
				// end_level.
				Globals.levelStatus = "in_progress";
			}
			else { // if failure
			
				if(setPlayback != null){
		           setPlayback("stop");
		        }
				AudioSource.PlayClipAtPoint(levelOverSound, gameObject.transform.position);
				// Invoke finds the method by its name, so renaming playMenuMusic silently drops
				// the menu music, which starts 1.5 seconds after the level-over clip.
				Invoke("playMenuMusic", 1.5f);
				pauseButton.SetActive(false);
				successMenu.SetActive(true);
				// Custom-mode runs skip the score report, the achievements and the high score.
				if(!Globals.customMode){
					if(getScore != null){
						int endlessScore = getScore();
						GoogleAnalytics.Client.SendEventHit("endless","score",""+endlessScore,1);
						// Example: a score of 9001 grants over_9000 and 9000 does not; the full
						// score also counts toward score_50000.
						if(endlessScore > 9000 && taskAchieved != null){
		        	       	taskAchieved("over_9000");
					    }
					    if(addToAchievement != null){
	                         addToAchievement("score_50000", endlessScore);
	                    }	
						Globals.setHighScore(endlessScore);
		        	}
			        if(saveAchievements != null){
						saveAchievements();
			        }	
				}
			}
		}
		else { // regular mode
		
			if(setPlayback != null){
	           setPlayback("stop");
	        }
			AudioSource.PlayClipAtPoint(levelOverSound, gameObject.transform.position);
			pauseButton.SetActive(false);
		
			if(success) {
				GoogleAnalytics.Client.SendEventHit("room","complete",""+Globals.currentLevel,1);
				GoogleAnalytics.Client.SendEventHit("stars",""+Globals.currentLevel,""+Globals.starsEarned,1);
				Globals.setStarsEarnedForLevel(Globals.currentLevel, Globals.starsEarned);
				
				// Beating the last room, at or above maxLevel, shows the end-game menu instead of
				// the success menu.
				if(Globals.currentLevel >= Globals.maxLevel){
					endGameMenu.SetActive(true);
				}
				else {
					successMenu.SetActive(true);
				}
			}
			else { // if failure
				GoogleAnalytics.Client.SendEventHit("room","fail",""+Globals.currentLevel,1);
				
				failureMenu.SetActive(true);
				Invoke("playMenuMusic", 1.5f);
			}
		
			// check for achievements regardless if we won or lost
			checkForRoomAchievements();
	        if(saveAchievements != null){
				saveAchievements();
	        }	
			
		}
	}
		
	public void playMenuMusic(){
		Instantiate(Resources.Load("MenuMusic"));
	}
	
	
	/// <summary>
	/// Each room has its own test: rooms 6, 24 and 40 need all 3 balls and at least 5 stars, room 7
	/// needs 20 seconds left plus 5 stars, room 33 needs 10 seconds, rooms 23 and 25 need the spike
	/// switch untouched, and rooms 32 and 34 need no power-up used.
	/// </summary>
	private void checkForRoomAchievements(){
		if(Globals.levelType == "regular") {
			if(taskAchieved != null){
				if(Globals.currentLevel == 6){
		            if(getBallsLeft != null && getBallsLeft() == 3 && Globals.starsEarned >= 5){
                	    taskAchieved("room_6");
		            }
				}
				else if(Globals.currentLevel == 7){
					if(getTimeLeft != null && getTimeLeft() >= 20 && Globals.starsEarned >= 5){
	                     taskAchieved("room_7");
					}
				}
				else if(Globals.currentLevel == 23){
					if(!Globals.spikeSwitchHit){
	                     taskAchieved("room_23");
					}
				}
				else if(Globals.currentLevel == 24){
					if(getBallsLeft != null && getBallsLeft() == 3 && Globals.starsEarned >= 5){
	                    taskAchieved("room_24");
	                }
				}
				else if(Globals.currentLevel == 25){
					if(!Globals.spikeSwitchHit){
	                     taskAchieved("room_25");
					}
				}
				else if(Globals.currentLevel == 32){
					if(!Globals.powerUpUsed){
	                     taskAchieved("room_32");
					}
				}
				else if(Globals.currentLevel == 33){
					if(getTimeLeft != null && getTimeLeft() >= 10){
	                     taskAchieved("room_33");
					} 
				}
				else if(Globals.currentLevel == 34){
					if(!Globals.powerUpUsed){
	                     taskAchieved("room_34");
					}
				}
				else if(Globals.currentLevel == 40){
					if(getBallsLeft != null && getBallsLeft() == 3 && Globals.starsEarned >= 5){
	                     taskAchieved("room_40");
					} 
				}
			}
		}
		
		
		
	}
}
