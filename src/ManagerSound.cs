using UnityEngine;

/// <summary>
/// Button sounds, kept across scenes. They play only while sound is on.
/// </summary>
public class ManagerSound : MonoBehaviour
{
	public AudioClip btnClick;
	
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}
	
	void BtnClickSoundPlay()
	{
		if(SettingsGame.GetIsSound())
			GetComponent<AudioSource>().PlayOneShot(btnClick);
	}
}//END CLASS
