/*
 * Runs the in-game pause. The Android back key or an on-screen button sets paused and disables car
 * controls. While paused, OnGUI shows one ad, freezes time and draws resume, restart and main-menu
 * buttons. Each button sets a flag that is handled in the same OnGUI pass, restoring time scale
 * and controls before resuming or loading a scene. Nothing is drawn until
 * GameStart_Script.startGame is set.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System;

[Serializable]
public class PauseController_Script : MonoBehaviour {
	public GUISkin mainSkin;
	public bool paused;
	public bool resumed;
	public bool restarted;
	public bool called_mainMenu;
	public Texture bgPause;
	
    /// <summary>
    /// Allows one ad per pause; resuming sets it back to true so the next pause shows another.
    /// </summary>
    private bool adBool;
    private int iAdSpace;
    
    public PauseController_Script()
    {
        adBool = true;
        iAdSpace = 30;
    }

	virtual public void Start()
    {
		adBool = true;
    }
	
	virtual public void Update ()
    {
        // On Android the back button is reported as KeyCode.Escape.
        if(Application.platform == RuntimePlatform.Android)
		    if (Input.GetKeyUp(KeyCode.Escape))
            {
                paused = true;
                PlayerCar_Script.disableControls = true;
            }
	}
	
	virtual public void OnGUI ()
    {
		GUI.skin = mainSkin;
		GUI.skin.GetStyle("HeadingTextFont").fontSize = (Screen.width / 16);
		GUI.skin.GetStyle("NormalTextFont").fontSize = (Screen.width / 24);
		GUI.skin.label.fontSize = (GUI.skin.GetStyle("NormalTextFont").fontSize);
		GUI.skin.button.fontSize = (Screen.width / 35);
		
        if(GameStart_Script.startGame)
            if(paused)
            {
				if(adBool)
				{				
					if(Advertisement.IsReady())
						Advertisement.Show();
					else if(Heyzap.HZInterstitialAd.IsAvailable())
						Heyzap.HZInterstitialAd.Show();
					else
						StartApp.StartAppWrapper.showAd();
					
					StartApp.StartAppWrapper.loadAd();
					
					adBool = false;
				}
                
                // Set on every pass while paused, so time stays frozen until a button restores it.
                Time.timeScale = 0f;
				// Draw background image
				GUI.DrawTexture(new Rect(Screen.width/6, Screen.height/6, Screen.width/1.5f, Screen.height/1.5f), bgPause, ScaleMode.StretchToFill, true, 10.0f);
				
                // Resume Button
                if (GUI.Button(new Rect(Screen.width / 2.6f, Screen.height / 3.2f, Screen.width / 4, Screen.height / 9), string.Empty, GUI.skin.GetStyle("btnResume")))
                    resumed = true;

                // Restart Button
                if (GUI.Button(new Rect(Screen.width / 2.6f, Screen.height / 2.3f, Screen.width / 4, Screen.height / 9), string.Empty, GUI.skin.GetStyle("btnReplay")))
                    restarted = true;

                // Call Main Menu
                if (GUI.Button(new Rect(Screen.width / 2.6f, Screen.height / 1.78f, Screen.width / 4, Screen.height / 9), string.Empty, GUI.skin.GetStyle("btnMenu")))
                    called_mainMenu = true;


                // Flags are handled after all three buttons are drawn. Resume only clears the
                // pause state and keeps the scene and package bar as they are.
                if (resumed)
                {
                    Time.timeScale = 1f;
                    PlayerCar_Script.disableControls = false;
                    resumed = false;
                    paused = false;
					
					adBool = true;
                }

                // Time scale and disableControls are global and static, so they are restored
                // before loading or they would carry into the next scene. The bar is reset to its
                // full 500.
                if (restarted)
                {
                    Time.timeScale = 1f;
                    PlayerCar_Script.disableControls = false;
                    Application.LoadLevel("GamePlayScene");
                    restarted = false;
                    paused = false;
                    PlayerCar_Script.packageBarWidth = 500;
                }

                if (called_mainMenu)
                {
                    Time.timeScale = 1f;
                    PlayerCar_Script.disableControls = false;
                    Application.LoadLevel("Loading");
                    called_mainMenu = false;
                    paused = false;
                    //resetting player health values on game reset
                    PlayerCar_Script.packageBarWidth = 500;
                }
            }
            else
            {
                // The pause button is hidden while controls are off, which includes while already
                // paused.
                if (!PlayerCar_Script.disableControls)
                    if (GUI.Button(new Rect((Screen.width * 0.03f), ((Screen.height / 5) + iAdSpace), (Screen.width / 15), (Screen.width / 14)), string.Empty, GUI.skin.GetStyle("btnPause")))
                    {
                        paused = true;
                        PlayerCar_Script.disableControls = true;
                    }
            }
        
	}
}
