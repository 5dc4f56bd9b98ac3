/*
 * At start, keeps only the current level's start-back collider and finish spot. It activates the
 * entry picked by the same six-level cycle the camera uses, then destroys every entry that is
 * still inactive, so activation must come first.
 */
using UnityEngine;
using System;

[Serializable]

public class GameOverSpotCollection : MonoBehaviour {
	public GameObject[] startingPositionBackColliders;
	public GameObject[] finishSpots;
	
	virtual public void Start()
	{
		spotToLoad();
	}
	
	virtual public void spotToLoad ()
	{
		int levelChosen = SettingsGame.GetGameLevel() % 6 == 0 ? 5 : ((SettingsGame.GetGameLevel()) % 6)-1;
		
		startingPositionBackColliders[levelChosen].SetActive(true);
		finishSpots[levelChosen].SetActive(true);
		
		DestroyOthers (startingPositionBackColliders);
		DestroyOthers (finishSpots);
	}

	
	virtual public void DestroyOthers (GameObject[] goArr){
		foreach (GameObject go in goArr)
			if(!go.active)
				Destroy(go);
	}
}
