using UnityEngine;
using System;

[Serializable]
public class PlayerCar_Script : MonoBehaviour {
	
	public GUISkin mainSkin;
	public Texture packageBarTexture;
	public WheelCollider[] wheels;
	public float motorTorque;
	public float brakeTorque;
	
	// The package bar is full at 500 wide. These fields are static, so GameStart_Script resets them.
	public static float packageBarWidth;
	public static int countHurdleCollision;
	public static bool disableControls;
	
	public PlayerCar_Script()
	{
		motorTorque = 500f;
		brakeTorque = 1500f;
	}
	
	virtual public void FixedUpdate()
	{
		if(disableControls)
			return;
		
		// Race drives forward and reverse backward; the brakes work on their own.
		float torque = 0;
		if(PCRace.raceApplied)
			torque = motorTorque;
		else if(PCReverse.reverseApplied)
			torque = -motorTorque;
		
		foreach(WheelCollider wheel in wheels)
		{
			wheel.motorTorque = torque;
			wheel.brakeTorque = PCBrakes.brakesApplied ? brakeTorque : 0;
		}
	}
	
	virtual public void OnCollisionEnter(Collision collision)
	{
		// Each hurdle hit takes one point from the 25 that the score gets, not below 0.
		if(collision.transform.gameObject.tag == "Hurdle" && countHurdleCollision > 0)
			countHurdleCollision--;
	}
	
	virtual public void OnGUI()
	{
		GUI.skin = mainSkin;
		GUI.DrawTexture(new Rect(Screen.width/40, Screen.height/40, packageBarWidth, Screen.height/20), packageBarTexture);
	}
}
