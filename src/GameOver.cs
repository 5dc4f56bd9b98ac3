/*
 * Shows the end-of-level screen: on start it switches the background music and, after a completed
 * level, unlocks the next one. Each GUI pass then draws the result text, score, remaining time and
 * star row, and offers menu, replay and next buttons. Level data is read through static
 * SettingsGame getters, while changes are sent by SendMessage to the scene's SettingsGame object.
 * That object, a ManagerMusic and a ManagerSound must already be in the scene when Start runs, or
 * the lookups return null and the first SendMessage throws.
 */
using UnityEngine;

public class GameOver : MonoBehaviour 
{
	public GUISkin mainSkin;
	public Font textFont;
	
	private ManagerSound mySoundManager;
	private ManagerMusic myMusicManager;
	/// <summary>
	/// Used only as a SendMessage target for setters; all reads go through static getters instead.
	/// </summary>
	private SettingsGame eObject;
	private string timeLimitText;
	
	
	void Start()
	{
		myMusicManager = (ManagerMusic)FindObjectOfType(typeof(ManagerMusic));
		mySoundManager = (ManagerSound)FindObjectOfType(typeof(ManagerSound));
		eObject = (SettingsGame)FindObjectOfType(typeof(SettingsGame));
		
		myMusicManager.SendMessage("ChangeBgMusic", 1);
		
		print("GameOver - TimeRemaining: " + SettingsGame.GetThisLevelTimeRemaining());
		// Unlocks the next level only when the state is 3 (shown as COMPLETE), the unlocked count
		// is below the next level, and the level is below 30. Example: winning level 5 with 5
		// unlocked sends 6, replaying level 3 with 6 unlocked changes nothing, and winning level
		// 30 unlocks nothing.
		if (
			(SettingsGame.GetGameOverState()==3) && 
			(SettingsGame.GetGameLevelsUnlocked()<SettingsGame.GetGameLevel()+1) &&
			(SettingsGame.GetGameLevel()<30)
			)
		{
			eObject.SendMessage("SetGameLevelsUnlocked", SettingsGame.GetGameLevel()+1);
			// Unity runs SendMessage receivers immediately, so this getter is read after
			// SetGameLevelsUnlocked has run.
			ReadWriteFile.NewlyUnlockedLineNumber(SettingsGame.GetGameLevelsUnlocked()); //new line added in file by setting 0
		}
		
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}//END START
	
	void OnGUI()
	{
		// On Android everything below is scaled to 80% about the top-left corner, so rects
		// computed from the full screen size land within its left and upper 80%.
		if(Application.platform == RuntimePlatform.Android)
			GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(0.8f, 0.8f, 0.8f));
	
		GUI.skin = mainSkin;
		
		// Sizes are recomputed from screen width on every OnGUI call and written into the shared
		// skin. Example: width 1280 gives heading 106, normal text and labels 49, buttons 36
		// (integer division).
		GUI.skin.GetStyle("HeadingTextFont").fontSize = Screen.width/12;
		GUI.skin.GetStyle("NormalTextFont").fontSize = Screen.width/26;
		GUI.skin.GetStyle("NormalTextFont").font = textFont;
		GUI.skin.label.fontSize = Screen.width/26;
		GUI.skin.label.font = textFont;
		GUI.skin.button.fontSize = Screen.width/35;
		
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		// State 1 draws lost packages, 2 time over, 3 complete; any other value draws no headline.
		if(SettingsGame.GetGameOverState() == 1)
		GUI.Label( new Rect(Screen.width-Screen.width/1.4f,Screen.height/4.2f,Screen.width/1.4f,Screen.height/4), "YOU LOST PACKAGES",GUI.skin.GetStyle("NormalTextFont"));
		else if(SettingsGame.GetGameOverState() == 2)
		GUI.Label( new Rect(Screen.width-Screen.width/1.93f,Screen.height/4.2f,Screen.width/1.6f,Screen.height/4), "TIME OVER",GUI.skin.GetStyle("NormalTextFont"));
		else if(SettingsGame.GetGameOverState() == 3)
		GUI.Label( new Rect(Screen.width-Screen.width/1.88f,Screen.height/4.2f,Screen.width/1.6f,Screen.height/4), "COMPLETE",GUI.skin.GetStyle("NormalTextFont"));
	
		int PER = SettingsGame.GetThisLevelPerformance();
		GUI.Label( new Rect(Screen.width/5.95f,Screen.height/3.7f,Screen.width/3.8f,Screen.height/2), PER+" / 100", GUI.skin.GetStyle("NormalTextFont"));
		
		// The remaining time is an integer split into minutes and seconds: 125 gives m = 2 and p =
		// 5, shown as 02:05 in the first two fields.
		int n = SettingsGame.GetThisLevelTimeRemaining();
		int m = n/60;
		int p = n%60;
		int qw = (n*100)%100;
		timeLimitText = string.Format("{0:00}:{1:00}:{2:00}", m, p, qw); 
		
		GUI.Label( new Rect(Screen.width-Screen.width/3.15f,Screen.height/3.7f,Screen.width/3.8f,Screen.height/2), timeLimitText, GUI.skin.GetStyle("NormalTextFont"));
		
		StarsOnThisPerformance(SettingsGame.GetThisLevelStars());
		// Goes to the Loading scene without clearing the game-over state.
		if(GUI.Button( new Rect(Screen.width*0.3f,Screen.height/1.22f,Screen.width/5.5f,Screen.height/10.5f),"",GUI.skin.GetStyle("btnMenu")))
		{
			mySoundManager.SendMessage("BtnClickSoundPlay");
			Application.LoadLevel("Loading");
		}
		// To show Continue
		if(GUI.Button( new Rect(Screen.width/1.8f,Screen.height/1.24f,Screen.width/5.5f,Screen.height/8.8f),"",GUI.skin.GetStyle("btnReplay")))
		{
			mySoundManager.SendMessage("BtnClickSoundPlay");
			// Clears the game-over state before the gameplay scene reloads; the level number is
			// left as it is.
			eObject.SendMessage("SetGameOverState",0);
			Application.LoadLevel("GamePlayScene");
		}
		
		// The && short-circuits, so the Next button is neither drawn nor clickable unless the
		// state is 3. It clears the state, advances the level by one and opens level selection.
		if( (SettingsGame.GetGameOverState() == 3) && (GUI.Button( new Rect(Screen.width-Screen.width/5.4f,Screen.height/1.24f,Screen.width/5.5f,Screen.height/9.5f),"",GUI.skin.GetStyle("btnNext"))))
		{
			mySoundManager.SendMessage("BtnClickSoundPlay");
			eObject.SendMessage("SetGameOverState",0);
			eObject.SendMessage("SetGameLevel",SettingsGame.GetGameLevel()+1);
			Application.LoadLevel("SelectLevel");
		}
		
	}//END ONGUI
	
	/// <summary>
	/// Draws three star toggles with fixed on/off values and discards their return values, so
	/// clicks change nothing. Star k is lit when k is at most the count. Stars sit at width/2.25
	/// and that point plus or minus width/9.5, each width/10 square. Screens taller than 868 pixels
	/// use y = height/1.55 rather than height/1.6; height 1080 gives about 697, height 768 gives
	/// 480. A count outside 0 to 3 only prints a message.
	/// </summary>
	void StarsOnThisPerformance(int stars)
	{
		//The height determines "toggle position" and width determines "toggle size".
		if (stars == 3)
		{
			if(Screen.height>868)
			{
			GUI.Toggle(new Rect(Screen.width/2.25f-Screen.width/9.5f,Screen.height/1.55f,Screen.width/10,Screen.width/10),true, "",GUI.skin.GetStyle("btnStar"));
			GUI.Toggle(new Rect(Screen.width/2.25f                 ,Screen.height/1.55f,Screen.width/10,Screen.width/10),true, "",GUI.skin.GetStyle("btnStar"));
			GUI.Toggle(new Rect(Screen.width/2.25f+Screen.width/9.5f,Screen.height/1.55f,Screen.width/10,Screen.width/10),true, "",GUI.skin.GetStyle("btnStar"));
			}
			else
			{
			GUI.Toggle(new Rect(Screen.width/2.25f-Screen.width/9.5f,Screen.height/1.6f,Screen.width/10,Screen.width/10),true, "",GUI.skin.GetStyle("btnStar"));
			GUI.Toggle(new Rect(Screen.width/2.25f                  ,Screen.height/1.6f,Screen.width/10,Screen.width/10),true, "",GUI.skin.GetStyle("btnStar"));
			GUI.Toggle(new Rect(Screen.width/2.25f+Screen.width/9.5f,Screen.height/1.6f,Screen.width/10,Screen.width/10),true, "",GUI.skin.GetStyle("btnStar"));
			}
		}
		else if(stars == 2)
		{
			if(Screen.height>868)
			{
			GUI.Toggle(new Rect(Screen.width/2.25f-Screen.width/9.5f,Screen.height/1.55f,Screen.width/10,Screen.width/10),true, "",GUI.skin.GetStyle("btnStar"));
			GUI.Toggle(new Rect(Screen.width/2.25f                 ,Screen.height/1.55f,Screen.width/10,Screen.width/10),true, "",GUI.skin.GetStyle("btnStar"));
			GUI.Toggle(new Rect(Screen.width/2.25f+Screen.width/9.5f,Screen.height/1.55f,Screen.width/10,Screen.width/10),false, "",GUI.skin.GetStyle("btnStar"));
			}
			else
			{
			GUI.Toggle(new Rect(Screen.width/2.25f-Screen.width/9.5f,Screen.height/1.6f,Screen.width/10,Screen.width/10),true, "",GUI.skin.GetStyle("btnStar"));
			GUI.Toggle(new Rect(Screen.width/2.25f                  ,Screen.height/1.6f,Screen.width/10,Screen.width/10),true, "",GUI.skin.GetStyle("btnStar"));
			GUI.Toggle(new Rect(Screen.width/2.25f+Screen.width/9.5f,Screen.height/1.6f,Screen.width/10,Screen.width/10),false, "",GUI.skin.GetStyle("btnStar"));
			}
		}
		else if(stars == 1)
		{
			if(Screen.height>868)  //for android note3 physical resulation
			{
			GUI.Toggle(new Rect(Screen.width/2.25f-Screen.width/9.5f,Screen.height/1.55f,Screen.width/10,Screen.width/10),true, "",GUI.skin.GetStyle("btnStar"));
			GUI.Toggle(new Rect(Screen.width/2.25f                 ,Screen.height/1.55f,Screen.width/10,Screen.width/10),false, "",GUI.skin.GetStyle("btnStar"));
			GUI.Toggle(new Rect(Screen.width/2.25f+Screen.width/9.5f,Screen.height/1.55f,Screen.width/10,Screen.width/10),false, "",GUI.skin.GetStyle("btnStar"));
			}
			else
			{
			GUI.Toggle(new Rect(Screen.width/2.25f-Screen.width/9.5f,Screen.height/1.6f,Screen.width/10,Screen.width/10),true, "",GUI.skin.GetStyle("btnStar"));
			GUI.Toggle(new Rect(Screen.width/2.25f                  ,Screen.height/1.6f,Screen.width/10,Screen.width/10),false, "",GUI.skin.GetStyle("btnStar"));
			GUI.Toggle(new Rect(Screen.width/2.25f+Screen.width/9.5f,Screen.height/1.6f,Screen.width/10,Screen.width/10),false, "",GUI.skin.GetStyle("btnStar"));
			}
		}
		else if(stars == 0)
		{ 
			if(Screen.height>868)
			{
			GUI.Toggle(new Rect(Screen.width/2.25f-Screen.width/9.5f,Screen.height/1.55f,Screen.width/10,Screen.width/10),false, "",GUI.skin.GetStyle("btnStar"));
			GUI.Toggle(new Rect(Screen.width/2.25f                 ,Screen.height/1.55f,Screen.width/10,Screen.width/10),false, "",GUI.skin.GetStyle("btnStar"));
			GUI.Toggle(new Rect(Screen.width/2.25f+Screen.width/9.5f,Screen.height/1.55f,Screen.width/10,Screen.width/10),false, "",GUI.skin.GetStyle("btnStar"));
			}
			else
			{
			GUI.Toggle(new Rect(Screen.width/2.25f-Screen.width/9.5f,Screen.height/1.6f,Screen.width/10,Screen.width/10),false, "",GUI.skin.GetStyle("btnStar"));
			GUI.Toggle(new Rect(Screen.width/2.25f                  ,Screen.height/1.6f,Screen.width/10,Screen.width/10),false, "",GUI.skin.GetStyle("btnStar"));
			GUI.Toggle(new Rect(Screen.width/2.25f+Screen.width/9.5f,Screen.height/1.6f,Screen.width/10,Screen.width/10),false, "",GUI.skin.GetStyle("btnStar"));
        		}
		}else{print("----- GameOver - should not run -----");}
	}//END STARS ON THIS PERFORMANCE

}//END CLASS
