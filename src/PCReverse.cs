using UnityEngine;
using System;

[Serializable]
public class PCReverse : MonoBehaviour {
	public GUITexture texReverse;
	public Texture2D[] texRv;
	
	private Ray ray;
	public static bool reverseApplied;
    
    virtual public void Start ()
    {
		texReverse.transform.gameObject.SetActive(false);
	}
	
	virtual public void Update ()
    {
        // show buttons as soon as game starts, controls are disabled if health over
        if (GameStart_Script.startGame && !PlayerCar_Script.disableControls)
			texReverse.transform.gameObject.SetActive(true);
		else
			texReverse.transform.gameObject.SetActive(false);
        
        
        // The pedal stays pressed while any touch is on it, whatever the other fingers touch.
        if (Input.touches.Length > 0)
        {
            // For each of the touch inputs
            for (var i = 0; i < Input.touchCount; i++)
            {
                if (texReverse.HitTest(Input.GetTouch(i).position))
                {
                    // texRv[1] is the pressed image and texRv[0] is the released one.
                    texReverse.texture = texRv[1];
					reverseApplied = true;
					break;
                }
                else
                {
                    texReverse.texture = texRv[0];
					reverseApplied = false;
                }
            }
        }
        else
        {
            texReverse.texture = texRv[0];
			reverseApplied = false;
        }
	}
}
