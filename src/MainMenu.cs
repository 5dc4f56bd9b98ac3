/*
 * Draws the main menu with a play button and a sound toggle, and switches to a quit confirmation
 * when Escape is released. Update flips quit, and OnGUI draws one panel or the other from it. The
 * sound setting is read once in Start and then kept in soundValue.
 */
using UnityEngine;
using System.Collections;

public class MainMenu : MonoBehaviour 
{
	public GUISkin mainSkin;
	public Texture bgTexture;
	public Font textFont;
	
	public bool quit;
	public GUIStyle quitText;
	public GUIStyle yesStyle;
	public GUIStyle noStyle;
	
	private ManagerSound mySoundManager;
	private ManagerMusic myMusicManager;
	private SettingsGame eObject;
	
	private bool soundValue = true;
	
	IEnumerator Start()
	{
		mySoundManager = (ManagerSound)FindObjectOfType(typeof(ManagerSound));
		myMusicManager = (ManagerMusic)FindObjectOfType(typeof(ManagerMusic));
		eObject = (SettingsGame)FindObjectOfType(typeof(SettingsGame));
		soundValue = SettingsGame.GetIsSound();
		yield return null;
		myMusicManager.SendMessage("ChangeBgMusic", 1);
		quit = false; 
	}
	
	void Update()
	{
		// Releasing Escape while the dialog is open hides it again, the same as choosing NO.
		if( Input.GetKeyUp(KeyCode.Escape) )
		{
			quit = !quit;
		}
	}
	
	void OnGUI()
	{
		GUI.skin = mainSkin;
		GUI.skin.GetStyle("HeadingTextFont").fontSize = Screen.width/16;
		
		GUI.skin.GetStyle("NormalTextFont").fontSize = Screen.width/24;
		GUI.skin.label.fontSize = GUI.skin.GetStyle("NormalTextFont").fontSize;
		
		GUI.skin.button.fontSize = Screen.width/35;
		
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), bgTexture, ScaleMode.StretchToFill, true,10);
		
		if(!quit)
		{
			if(GUI.Button( new Rect(Screen.width/1.6f,Screen.height/2.12f,Screen.width/3,Screen.height/6.3f),"",GUI.skin.GetStyle("btnPlayGame")))
			{
				mySoundManager.SendMessage("BtnClickSoundPlay");
				Application.LoadLevel("SelectLevel");
			}
			
			// The toggle returns its value on every pass; only a difference from soundValue stores
			// the setting, starts or stops the music and plays the click. Updating soundValue
			// afterwards makes each change fire once.
			bool toggle = GUI.Toggle(new Rect(Screen.width/1.3f,Screen.height/1.3f,Screen.width/5,Screen.height/9.5f), soundValue, "");
    		if (toggle != soundValue) 
			{
        		if (toggle == true) 
				{
					print("Sound: " +(!soundValue));
					eObject.SendMessage("SetIsSound",1);
					print("MM_Sound Enabled: " +SettingsGame.GetIsSound());
					myMusicManager.SendMessage("PlayBgMusic");
					mySoundManager.SendMessage("BtnClickSoundPlay");
				}
				
				else {
					print("Sound: " +(!soundValue));
					eObject.SendMessage("SetIsSound",0);
					print("MM_Sound Disabled: " +SettingsGame.GetIsSound());
					myMusicManager.SendMessage("StopBgMusic");
					mySoundManager.SendMessage("BtnClickSoundPlay");
        		}
        		soundValue = toggle;    // Update value:
			}
		}
		else
		{
			// Drawn as a button only for its style; the result is ignored, so clicking it does
			// nothing.
			GUI.Button(new Rect(Screen.width/2,Screen.height/3,Screen.width,Screen.height/5), "YOU WANT TO QUIT?", quitText);
			
			if(GUI.Button(new Rect(Screen.width/2.2f,Screen.height/2.12f,Screen.width/5,Screen.height/5), "YES", yesStyle))
			Application.Quit();
			
			if(GUI.Button(new Rect(Screen.width/1.4f,Screen.height/2.12f,Screen.width/5,Screen.height/5),"NO", noStyle))
			quit = false;
		}
	}
	
}//END CLASS
