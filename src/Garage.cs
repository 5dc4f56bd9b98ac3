/*
 * Activates the car matching the current level and destroys the rest. CarForThisLevel must run
 * before CarToLoad, since the car number it sets is then read as a 1-based index into cars.
 */
using UnityEngine;

public class Garage : MonoBehaviour{

	private SettingsGame eObject;
	public GameObject[] cars;
	
	void Start () 
	{ 
		eObject = (SettingsGame)FindObjectOfType(typeof(SettingsGame));
		
		CarForThisLevel();
		CarToLoad();
	}//END START
	
	void CarToLoad()
	{
		int i = SettingsGame.GetSelectedCarNum()-1;
		cars[i].SetActive(true);
		DestroyOthers(cars);
	}//END CAR TO LOAD
	
	void CarForThisLevel()
	{
	    // Below 10 gives car 1, 10 to 16 car 2, 17 to 24 car 3, 25 and up car 4, so cars needs
	    // four entries.
	    if(SettingsGame.GetGameLevel() < 10)
		eObject.SendMessage("SetSelectedCarNum",1);
		
		else if( (10 <= SettingsGame.GetGameLevel()) && (SettingsGame.GetGameLevel() < 17) )
		eObject.SendMessage("SetSelectedCarNum",2);
		
		else if( (17 <= SettingsGame.GetGameLevel()) && (SettingsGame.GetGameLevel()<25) )
		eObject.SendMessage("SetSelectedCarNum",3);
		
		else
		eObject.SendMessage("SetSelectedCarNum",4);
		
		print("Garage_Car Selected: " +SettingsGame.GetSelectedCarNum());
	}//END CAR FOR THIS LEVEL
	
	void DestroyOthers(GameObject[] goArr)
	{
		foreach(GameObject go in goArr) {
		if (!go.active)
		Destroy(go);
   	   }
	}//END DESTROY OTHERS

}//END CLASS
