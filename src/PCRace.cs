using UnityEngine;
using System;

[Serializable]
public class PCRace: MonoBehaviour {
	public GUITexture texRace;
	public Texture2D[] texRc;
	
	private Ray ray;
	public static bool raceApplied;
    
    virtual public void Start ()
    {
		texRace.transform.gameObject.SetActive(false);
	}
	
	virtual public void Update ()
    {
        // show buttons as soon as game starts, controls are disabled if health over
        if (GameStart_Script.startGame && !PlayerCar_Script.disableControls)
			texRace.transform.gameObject.SetActive(true);
		else
			texRace.transform.gameObject.SetActive(false);
        
        // The pedal stays pressed while any touch is on it, whatever the other fingers touch.
        if (Input.touches.Length > 0)
        {
            // For each of the touch inputs
            for (var i = 0; i < Input.touchCount; i++)
            {
                if (texRace.HitTest(Input.GetTouch(i).position))
                {
                    // texRc[1] is the pressed image and texRc[0] is the released one.
                    texRace.texture = texRc[1];
					raceApplied = true;
					break;
                }
                else
                {
                    texRace.texture = texRc[0];
					raceApplied = false;
                }
            }
        }
        else
        {
            texRace.texture = texRc[0];
			raceApplied = false;
        }
	}
}
