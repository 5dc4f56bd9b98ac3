/*
 * Ends a run once the static gameFinished flag is raised, by this trigger or by other scripts. It
 * shows an ad once, removes the timer, freezes time and tells SettingsGame the outcome: lost on
 * package damage, lost on time, or won. It then loads the game-over scene. On a win it also scores
 * the run from the remaining package, remaining time and hurdle counter, reports a star rating,
 * and raises the stored stars for the level through ReadWriteFile.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System;

[Serializable]
public class GameFinish_Script : MonoBehaviour {
	
	public GUISkin mainSkin;
	/// <summary>
	/// Static so other scripts can end the run; GameStart_Script.Start resets it to false for a new
	/// run.
	/// </summary>
	public static bool gameFinished;
	SettingsGame eObject;
	/// <summary>
	/// Keeps the ad to the first Update after the run ends.
	/// </summary>
	public bool adBool;
		
	virtual public void Start(){		
		adBool = true;
		eObject = (SettingsGame)FindObjectOfType(typeof(SettingsGame));
	}

    public GameObject HZappObject;

	virtual public void Update(){
		if(gameFinished){
			if(adBool)
			{
				if(Heyzap.HZInterstitialAd.IsAvailable())
					Heyzap.HZInterstitialAd.Show();
				else if(Advertisement.IsReady())
					Advertisement.Show();
				else
					StartApp.StartAppWrapper.showAd();
				
				StartApp.StartAppWrapper.loadAd();

				adBool = false;
			}
			
			Destroy(GameObject.FindWithTag("Timer"), 0);
			Time.timeScale = 0f;
			
			// Order matters. A package bar below 250 (half of 500) is checked first, then an
			// expired timer; only a run passing both counts as a win.
			if(PlayerCar_Script.packageBarWidth < 250)
				eObject.SendMessage("SetGameOverState", 1);
			else if(Timer_Script.timeLimit < 0)
				eObject.SendMessage("SetGameOverState", 2);
			else{
				eObject.SendMessage("SetGameOverState", 3);
				
				// store level, star, performance values in the persistent file
				GiveStarsForThisLevel(SettingsGame.GetGameLevel());
			}
				
			
			Application.LoadLevel("GameOverScene");
		}
	}
	
	virtual public void OnTriggerEnter(Collider collision){
		gameFinished = true;
	}
	
	public virtual void GiveStarsForThisLevel(int level) {
		// levelNum cycles 1 to 30, and the limit shrinks 3.5 s per level. Level 10 gives 300 - 35
		// = 265 s, level 30 gives 195 s, and level 31 starts over at 296.
		int levelNum = level % 30 == 0 ? 30 : level % 30;
		int timeLimit = (int)(300 - levelNum*3.5f);
		
		// Timer_Script.timeLimit holds the time left, since below zero means the time ran out, so
		// this difference is the time taken.
		int levelCompletionTime = (int)(timeLimit - Timer_Script.timeLimit);
		print ("GameFinish_Script - TotalTime: " + timeLimit + "  Time: " + Timer_Script.timeLimit);
		eObject.SendMessage("SetThisLevelTimeRemaining", levelCompletionTime);
		
		
		float packagePoint = (PlayerCar_Script.packageBarWidth/500) * 50;
		float timePoint = (Timer_Script.timeLimit/timeLimit) * 25;
		
		print ("Performance Package-50: " + packagePoint + "  Time-25: " + timePoint + "  HurdleCount-25: " + PlayerCar_Script.countHurdleCollision);
		
		// The package share is weighted up to 50, the time share up to 25, and the hurdle counter
		// is added as is. The cast truncates, so 74.9 becomes 74 and earns two stars rather than
		// three.
		int intPerformance =  (int)(packagePoint + timePoint + PlayerCar_Script.countHurdleCollision);
		eObject.SendMessage("SetThisLevelPerformance", intPerformance);
		
		if(intPerformance >= 75){
			eObject.SendMessage("SetThisLevelStars", 3);
			StarsOnThisPerformance(3, level);
		}
		else if(intPerformance >= 50 && intPerformance < 75){
			eObject.SendMessage("SetThisLevelStars", 2);
			StarsOnThisPerformance(2, level);
		}
		else if(intPerformance >= 25 && intPerformance < 50){
			eObject.SendMessage("SetThisLevelStars", 1);
			StarsOnThisPerformance(1, level);
		}
		else
			eObject.SendMessage("SetThisLevelStars", 0);
	}
	
	/// <summary>
	/// Adds one at a time until the stored count for the level reaches the new rating. A better
	/// result raises it, and an equal or worse one leaves it. Example: stored 1 and a new rating of
	/// 3 adds two. A stored value outside 0 to 2 is left unchanged.
	/// </summary>
	public virtual void StarsOnThisPerformance(int stars, int level) {
		switch (stars) {
			case 3: 
			if(ReadWriteFile.GetTextOfLineNumber(level) == 0) {
					ReadWriteFile.AddOneToLineNumber(level);
					ReadWriteFile.AddOneToLineNumber(level);
					ReadWriteFile.AddOneToLineNumber(level);
				}
			else if(ReadWriteFile.GetTextOfLineNumber(level) == 1) {
					ReadWriteFile.AddOneToLineNumber(level);
					ReadWriteFile.AddOneToLineNumber(level);
				}
			else if(ReadWriteFile.GetTextOfLineNumber(level) == 2) {
					ReadWriteFile.AddOneToLineNumber(level);
				}
				break;
			case 2:
			if(ReadWriteFile.GetTextOfLineNumber(level) == 0) {
					ReadWriteFile.AddOneToLineNumber(level);
					ReadWriteFile.AddOneToLineNumber(level);
				}
			else if(ReadWriteFile.GetTextOfLineNumber(level) == 1) {
					ReadWriteFile.AddOneToLineNumber(level);
				}
			else if(ReadWriteFile.GetTextOfLineNumber(level) == 2) {}
				break;
			case 1:
			if(ReadWriteFile.GetTextOfLineNumber(level) == 0) {
					ReadWriteFile.AddOneToLineNumber(level);
				}
			else if(ReadWriteFile.GetTextOfLineNumber(level) == 1) {}
			else if(ReadWriteFile.GetTextOfLineNumber(level) == 2) {}
				break;
			default:
				print("----- GameFinish_Script - should not run -----");
				break;
		}
	}
}
