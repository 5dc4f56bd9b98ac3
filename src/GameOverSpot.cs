/*
 * Counts down while the selected player car stays inside this trigger. Once 40 seconds of stay
 * have built up, it ends the run through GameFinish_Script.gameFinished and raises showUnityAd.
 * The car is recognised by the name of the first child of the colliding object's root.
 */
using UnityEngine;
using System;

[Serializable]
public class GameOverSpot : MonoBehaviour {
	internal float timeTaken;
	string carName;
	public GameObject unityAd;
	public static bool showUnityAd;

    virtual public void Start()
    {
        SetActiveCarName();
        showUnityAd = false;
    }

	virtual public void OnTriggerStay(Collider collision)
	{
		if(collision.transform.root.GetChild(0).name == carName)
		{
			timeTaken -= Time.deltaTime;
			if(timeTaken < 0)
			{
                print("Reached to finished ----------- ");
				GameFinish_Script.gameFinished = true;
                showUnityAd = true;
			}
		}
	}
	
	virtual public void SetActiveCarName () {
		int selectedCar = SettingsGame.GetSelectedCarNum() - 1;
		
		if (selectedCar == 0)
			carName = "PlayerCar01";
		else if (selectedCar == 1)
			carName = "PlayerCar02";
		else if (selectedCar == 2)
			carName = "PlayerCar03";
		else if (selectedCar == 3)
			carName = "PlayerCar04";
		else
			print ("------- GameOverSpot - Should not run");
	}
	public GameOverSpot()
	{
		timeTaken = 40f;
	}
}
