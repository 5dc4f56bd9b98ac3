/*
 * Sets time scale to 1 so the scaled one-second wait can end, spawns the ad object, then loads
 * gameplay asynchronously.
 */
using UnityEngine;
using System.Collections;

public class LoadingScript : MonoBehaviour 
{
	public GameObject adGameObject;
	
	IEnumerator Start()
	{
		//Wait a while
		Time.timeScale = 1;
		Instantiate(adGameObject);
		yield return new WaitForSeconds(1.0f);

		print ("LoadingScene yield wait End");
		Application.LoadLevelAsync("GamePlayScene");
	}

}//END CLASS
