/*
 * Activates this level's package every frame and ends the run once the package bar drops below
 * 250. Packages cycle over seven levels, so level 7 uses packages[6]. The first contact with the
 * object named Terrain costs 83 from the bar, only once and only while the bar is above 83.
 */
using UnityEngine;
using System;

[Serializable]
public class PackageControl_Script : MonoBehaviour {
	public bool firstEncounter;
	public GameObject[] packages;
	
	public PackageControl_Script()
	{
		firstEncounter = true;
	}	
	
	virtual public void Start()
	{
	}
	
	virtual public void Update()
	{
		packageToLoad();
		if(PlayerCar_Script.packageBarWidth < 250)
			GameFinish_Script.gameFinished = true;
	}
	
	virtual public void OnCollisionEnter (Collision collision)
	{
		if (collision.transform.name == "Terrain")
			packageBarStatus ();
	}
	
	virtual public void packageBarStatus ()
	{
        if (firstEncounter)
        { 
			if(PlayerCar_Script.packageBarWidth > 83)
                PlayerCar_Script.packageBarWidth -= 83;
            firstEncounter = false;
        }
	}
	
	virtual public void packageToLoad ()
	{
		int levelChosen = SettingsGame.GetGameLevel() % 7 == 0 ? 6 : ((SettingsGame.GetGameLevel()) % 7)-1;
		packages[levelChosen].SetActive(true);
	}
}
