using UnityEngine;
using System;

[Serializable]
public class PCBrakes : MonoBehaviour {
	public GUITexture texBrake;
	public Texture2D[] texB;
	
	private Ray ray;
	public static bool brakesApplied;
    
    virtual public void Start () {
		texBrake.transform.gameObject.SetActive(false);
	}
	
	virtual public void Update ()
    {
        // show buttons as soon as game starts, controls are disabled if health over
        if (GameStart_Script.startGame && !PlayerCar_Script.disableControls)
            texBrake.transform.gameObject.SetActive(true);
        else
            texBrake.transform.gameObject.SetActive(false);

        // The pedal stays pressed while any touch is on it, whatever the other fingers touch.
        if (Input.touches.Length > 0)
        {
            // For each of the touch inputs
            for (var i = 0; i < Input.touchCount; i++)
            {
                if (texBrake.HitTest(Input.GetTouch(i).position))
                {
                    // texB[1] is the pressed image and texB[0] is the released one.
                    texBrake.texture = texB[1];
					brakesApplied = true;
					break;
                }
                else
                {
                    texBrake.texture = texB[0];
					brakesApplied = false;
                }
            }
        }
        else
        {
            texBrake.texture = texB[0];
			brakesApplied = false;
        }
	}
}
