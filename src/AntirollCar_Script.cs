/*
 * Counters body roll on one axle each physics step: it measures each wheel's suspension travel and
 * turns their difference into a force. It applies that force in opposite directions at the two
 * wheel positions. A wheel off the ground counts as fully extended (1) and gets no force.
 */
using UnityEngine;
using System;

[Serializable]
public class AntirollCar_Script : MonoBehaviour
{
	public WheelCollider WheelL;
	public WheelCollider WheelR;
	public float AntiRoll;
	
	public AntirollCar_Script()
	{
		AntiRoll = 5000f;
	}
	virtual public void FixedUpdate()
	{
		WheelHit hit = new WheelHit();
		float travelL = 1f;
		float travelR = 1f;
		
		bool groundedL = WheelL.GetGroundHit(out hit);
		if(groundedL)
			travelL = (-WheelL.transform.InverseTransformPoint(hit.point).y - WheelL.radius)/WheelL.suspensionDistance;
		
		bool groundedR = WheelR.GetGroundHit(out hit);
		if(groundedR)
			travelR = (-WheelR.transform.InverseTransformPoint(hit.point).y - WheelR.radius)/WheelR.suspensionDistance;
		
		// Example: travelL 0.2 and travelR 0.6 give -0.4 × 5000 = -2000. The left wheel point is
		// pushed up by 2000 and the right one down by 2000.
		float antiRollForce = (travelL - travelR)*AntiRoll;
		
		if(groundedL)
			rigidbody.AddForceAtPosition(WheelL.transform.up * -antiRollForce, WheelL.transform.position); 
		if(groundedR)
			rigidbody.AddForceAtPosition(WheelR.transform.up * antiRollForce, WheelR.transform.position);
	}
}
