using UnityEngine;

/// <summary>
/// The game's settings and the last round's results, kept in PlayerPrefs so that they survive a new
/// run. The setters are reached by SendMessage.
/// </summary>
public class SettingsGame : MonoBehaviour
{
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}
	
	// A new player starts at level 1 with one level unlocked.
	public static int GetGameLevel() { return PlayerPrefs.GetInt("GameLevel", 1); }
	void SetGameLevel(int level) { PlayerPrefs.SetInt("GameLevel", level); }
	
	public static int GetGameLevelsUnlocked() { return PlayerPrefs.GetInt("GameLevelsUnlocked", 1); }
	void SetGameLevelsUnlocked(int levels) { PlayerPrefs.SetInt("GameLevelsUnlocked", levels); }
	
	public static int GetSelectedCarNum() { return PlayerPrefs.GetInt("SelectedCarNum", 1); }
	void SetSelectedCarNum(int car) { PlayerPrefs.SetInt("SelectedCarNum", car); }
	
	// 1 is on and 0 is off; sound starts on.
	public static bool GetIsSound() { return PlayerPrefs.GetInt("IsSound", 1) == 1; }
	void SetIsSound(int sound) { PlayerPrefs.SetInt("IsSound", sound); }
	
	// 1 is lost packages, 2 time over and 3 complete.
	public static int GetGameOverState() { return PlayerPrefs.GetInt("GameOverState", 0); }
	void SetGameOverState(int state) { PlayerPrefs.SetInt("GameOverState", state); }
	
	public static int GetThisLevelPerformance() { return PlayerPrefs.GetInt("ThisLevelPerformance", 0); }
	void SetThisLevelPerformance(int performance) { PlayerPrefs.SetInt("ThisLevelPerformance", performance); }
	
	public static int GetThisLevelTimeRemaining() { return PlayerPrefs.GetInt("ThisLevelTimeRemaining", 0); }
	void SetThisLevelTimeRemaining(int seconds) { PlayerPrefs.SetInt("ThisLevelTimeRemaining", seconds); }
	
	public static int GetThisLevelStars() { return PlayerPrefs.GetInt("ThisLevelStars", 0); }
	void SetThisLevelStars(int stars) { PlayerPrefs.SetInt("ThisLevelStars", stars); }
}//END CLASS
