using UnityEngine;
using System;

[Serializable]
public class Timer_Script : MonoBehaviour {
	
	public GUISkin mainSkin;
	public static float timeLimit;
	
	virtual public void Start()
	{
		// Folds levels into 1-30 as GameFinish_Script.GiveStarsForThisLevel does, and allows 3.5
		// seconds less per level.
		int levelNum = SettingsGame.GetGameLevel() % 30 == 0 ? 30 : SettingsGame.GetGameLevel() % 30;
		timeLimit = 300 - levelNum*3.5f;
	}
	
	virtual public void Update()
	{
		// Counts down only once the player has pressed Start.
		if(GameStart_Script.startGame)
			timeLimit -= Time.deltaTime;
		if(timeLimit < 0)
			GameFinish_Script.gameFinished = true;
	}
	
	virtual public void OnGUI()
	{
		GUI.skin = mainSkin;
		int seconds = (int)timeLimit;
		GUI.Label(new Rect(Screen.width/2.2f, Screen.height/40, Screen.width/8, Screen.height/10), string.Format("{0:00}:{1:00}", seconds/60, seconds%60), GUI.skin.GetStyle("NormalTextFont"));
	}
}
