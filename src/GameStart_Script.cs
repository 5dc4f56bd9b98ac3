/*
 * Resets shared run state at scene start and shows an instruction panel with a start button.
 * Pressing the button sets the static startGame flag that the pause and pedal controls wait on. It
 * also switches the background music and zeroes this level's result values in SettingsGame.
 */
using UnityEngine;
using System;


[Serializable]
public class GameStart_Script : MonoBehaviour {
	
	public GUISkin mainSkin;
	public Texture bgInstructions;
    public Font textFont;

    private ManagerMusic myMusicManager;
    private SettingsGame eObject;

    public static bool startGame;

    virtual public void Start()
    {
        // reset values that could have changed in last game play
        PlayerCar_Script.packageBarWidth = 500;
        PlayerCar_Script.countHurdleCollision = 25;
        PlayerCar_Script.disableControls = false;
        GameFinish_Script.gameFinished = false;
        Time.timeScale = 1f;

        myMusicManager = (ManagerMusic)FindObjectOfType(typeof(ManagerMusic));
        myMusicManager.SendMessage("ChangeBgMusic", 2);
        eObject = (SettingsGame)FindObjectOfType(typeof(SettingsGame));
		eObject.SendMessage("SetGameOverState", 0);

        // Performance Poins of levels
        eObject.SendMessage("SetThisLevelPerformance", 0);
        eObject.SendMessage("SetThisLevelTimeRemaining", 0);
        eObject.SendMessage("SetThisLevelStars", 0);

        startGame = false;
    }

    virtual public void OnGUI()
    {
        GUI.skin = mainSkin;
        GUI.skin.GetStyle("NormalTextFont").font = textFont;
        GUI.skin.label.fontSize = (Screen.width / 30);
        GUI.skin.button.fontSize = (Screen.width / 35);

        // The panel stays until the button is pressed; after that this OnGUI draws nothing.
        if (!startGame)
        {
            // Draw background image
			GUI.DrawTexture(new Rect(Screen.width/6, Screen.height/6, Screen.width/1.5f, Screen.height/1.5f), bgInstructions, ScaleMode.StretchToFill, true, 10.0f);
            GUI.Label(new Rect(Screen.width / 4.8f, Screen.height / 4, Screen.width / 1.7f, Screen.height / 2.2f), "DELIVER AT-LEAST HALF PACKAGE AT END POINT IN TIME", GUI.skin.GetStyle("NormalTextFont"));
            
            // Start Button
            if (GUI.Button(new Rect(Screen.width / 2.5f, Screen.height / 1.62f, Screen.width / 5, Screen.height / 9.5f), string.Empty, GUI.skin.GetStyle("btnStart")))
                startGame = true;
        }

    }
}
