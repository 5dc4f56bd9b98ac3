/*
 * Sets the chase camera to a start pose for the level, then follows the selected car from behind
 * every frame. It eases the camera's yaw and height toward the car's with damping. Start calls
 * SetActiveCar first so that target is filled, and LateUpdate does nothing while no target exists.
 * The level and car number come from SettingsGame, and car numbers index targetCars starting from
 * 1.
 */
using UnityEngine;
using System;

[Serializable]
[AddComponentMenu ("Camera-Control/Smooth Follow")]
public class CameraSmoothFollow_Script : MonoBehaviour {
	
	/// <summary>
	/// Filled only by SetActiveCar from targetCars; LateUpdate returns early while it is unset.
	/// </summary>
	internal Transform target;
    public Transform[] targetCars;
    public float distance;
    public float height;

    public float heightDamping;
    public float rotationDamping;
    public float currentHeight;
    public float currentRotationAngle;
    public Quaternion currentRotation;
    public float wantedRotationAngle;
    public float wantedHeight;

    public CameraSmoothFollow_Script()
    {
        distance = 10f;
        height = 5f;
        heightDamping = 2f;
        rotationDamping = 3f;
    }
    
    virtual public void Start()
    {
        SetActiveCar();

        // set position and rotation of this camera object
        int levelChosen = SettingsGame.GetGameLevel() % 6 == 0 ? 5 : ((SettingsGame.GetGameLevel()) % 6)-1;
        Vector3 position;
        // levelChosen maps the game level onto a cycle of six, 0 to 5. Level 3 gives 2, level 6 or
        // 12 gives 5, and level 7 gives 0.
        switch (levelChosen)
        {
            // Case 0 keeps the pose the camera already has in the scene.
            case 0:
                break;
            case 1:
                // Only x and z are replaced, so the scene height stays. Only yaw is set; pitch and
                // roll are kept.
                position = this.gameObject.transform.position;
                position.x = 1313.83f;
                position.z = 820.957f;
                this.gameObject.transform.position = position;
                this.gameObject.transform.rotation = Quaternion.Euler(new Vector3(this.gameObject.transform.eulerAngles.x, 109, this.gameObject.transform.eulerAngles.z));
                break;
            case 2:
                position = this.gameObject.transform.position;
                position.x = 212.2064f;
                position.z = 349.0016f;
                this.gameObject.transform.position = position;
                this.gameObject.transform.rotation = Quaternion.Euler(new Vector3(this.gameObject.transform.eulerAngles.x, 105.29f, this.gameObject.transform.eulerAngles.z));
                break;
            case 3:
                position = this.gameObject.transform.position;
                position.x = 1202.724f;
                position.z = 361.8909f;
                this.gameObject.transform.position = position;
                this.gameObject.transform.rotation = Quaternion.Euler(new Vector3(this.gameObject.transform.eulerAngles.x, 147.91f, this.gameObject.transform.eulerAngles.z));
                break;
            case 4:
                position = this.gameObject.transform.position;
                position.x = 872.7815f;
                position.z = 783.1175f;
                this.gameObject.transform.position = position;
                this.gameObject.transform.rotation = Quaternion.Euler(new Vector3(this.gameObject.transform.eulerAngles.x, 228.9475f, this.gameObject.transform.eulerAngles.z));
                break;
            case 5:
                position = this.gameObject.transform.position;
                // Unlike the other cases, this moves the camera 25 units along -z from its scene
                // position rather than to fixed coordinates.
                position.z = this.gameObject.transform.position.z - 25;
                this.gameObject.transform.position = position;
                this.gameObject.transform.rotation = Quaternion.Euler(new Vector3(this.gameObject.transform.eulerAngles.x, 180, this.gameObject.transform.eulerAngles.z));
                break;
            default:
                print("----- should not run -----");
                break;
        }
    }
	
	virtual public void LateUpdate ()
	{
		if (!target)
			return;
        
        if (SettingsGame.GetSelectedCarNum() == 4) // ie for Car04
            height = 11;

        // Calculate the current rotation angles
        wantedRotationAngle = target.eulerAngles.y;
        wantedHeight = target.position.y + height;
        // The current angle and height are read back from the camera's own transform each frame,
        // so the damping state lives in the transform and these fields are per-frame values.
        currentRotationAngle = transform.eulerAngles.y;
        // Example: with heightDamping 2 at 60 fps the lerp factor is about 0.033, so each frame
        // closes about 3% of the gap. Mathf.Lerp clamps the factor at 1, so at very low frame
        // rates the camera jumps straight to the wanted height.
        currentHeight = transform.position.y;

        // Damp the rotation around the y-axis
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

        // Damp the height
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        // Convert the angle into a rotation
        currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        // Set the position of the camera on the x-z plane to:
        // distance meters behind the target
        transform.position = target.position;
        // The rotation holds only yaw, so the camera sits distance units behind the car along the
        // smoothed heading, level, whatever the car's pitch or roll.
        transform.position -= currentRotation * Vector3.forward * distance;

        // Set the height of the camera
        Vector3 position = transform.position;
        // Height is overwritten after the offset so it follows the damped value rather than the
        // car's own y.
        position.y = currentHeight;
        transform.position = position;

        // Always look at the target
        transform.LookAt(target);
	}
	
	/// <summary>
	/// Car numbers start at 1, so car 1 uses targetCars[0]; the array needs an entry for every
	/// selectable car number.
	/// </summary>
	virtual public void SetActiveCar () {
        target = targetCars[SettingsGame.GetSelectedCarNum()-1];
	}
}
