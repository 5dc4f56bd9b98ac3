using UnityEngine;

/// <summary>
/// Level select with one button per level from 1 to 30. Unlocked levels show their stars and can be
/// picked; locked levels are shown but cannot be picked.
/// </summary>
public class SelectLevel : MonoBehaviour 
{
	public GUISkin mainSkin;
	public Texture bgTexture;
	
	private ManagerSound mySoundManager;
	private SettingsGame eObject;
	// The stars of each unlocked level, read from the save file once when the screen opens.
	private int[] levelStars;
	
	void Start()
	{
		mySoundManager = (ManagerSound)FindObjectOfType(typeof(ManagerSound));
		eObject = (SettingsGame)FindObjectOfType(typeof(SettingsGame));
		levelStars = new int[SettingsGame.GetGameLevelsUnlocked()];
		for(int level = 1; level <= levelStars.Length; level++)
			levelStars[level-1] = ReadWriteFile.GetTextOfLineNumber(level);
	}
	
	void OnGUI()
	{
		GUI.skin = mainSkin;
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), bgTexture, ScaleMode.StretchToFill, true,10);
		
		// Six levels a row, five rows.
		for(int level = 1; level <= 30; level++)
		{
			Rect rect = new Rect(Screen.width/8 + ((level-1)%6)*Screen.width/8, Screen.height/10 + ((level-1)/6)*Screen.height/6, Screen.width/10, Screen.height/10);
			if(level <= levelStars.Length)
			{
				GUI.Label(new Rect(rect.x, rect.y+rect.height, rect.width, Screen.height/20), levelStars[level-1]+" / 3", GUI.skin.GetStyle("NormalTextFont"));
				if(GUI.Button(rect, level.ToString(), GUI.skin.GetStyle("btnLevel")))
				{
					mySoundManager.SendMessage("BtnClickSoundPlay");
					eObject.SendMessage("SetGameLevel", level);
					Application.LoadLevel("Loading");
				}
			}
			else
				GUI.Label(rect, level.ToString(), GUI.skin.GetStyle("btnLocked"));
		}
	}
	
}//END CLASS
