using UnityEngine;

/// <summary>
/// Background music, kept across scenes: track 1 for the menus and results, track 2 for gameplay.
/// It plays only while sound is on.
/// </summary>
public class ManagerMusic : MonoBehaviour
{
	public AudioClip[] bgMusic;
	private AudioSource bgSource;
	
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
		bgSource = GetComponent<AudioSource>();
	}
	
	void ChangeBgMusic(int track)
	{
		// The track that is already playing goes on.
		if(bgSource.isPlaying && bgSource.clip == bgMusic[track-1])
			return;
		bgSource.Stop();
		bgSource.clip = bgMusic[track-1];
		PlayBgMusic();
	}
	
	void PlayBgMusic()
	{
		if(SettingsGame.GetIsSound())
			bgSource.Play();
	}
	
	void StopBgMusic()
	{
		bgSource.Stop();
	}
}//END CLASS
