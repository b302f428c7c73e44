/*
 * Tilts the camera toward the calibrated accelerometer on Android, or toward the Horizontal and
 * Vertical axes elsewhere.
 */
using UnityEngine;

public class CamController : MonoBehaviour
{
	private Vector3 rot;
	private Vector3 input;

	void Start ()
	{
		rot = transform.localEulerAngles;
	}

	void Update ()
	{
		input = Application.platform == RuntimePlatform.Android?AccelerometerCalibrator.CalliberatedInput:new Vector3(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical") , 0);
		
		// Each angle eases toward its target every frame; a full input of 1 targets 45, 70 and 50
		// degrees.
		rot.x = Mathf.LerpAngle(rot.x , input.y * 45, Time.deltaTime * 1.75f);
		rot.y = Mathf.LerpAngle(rot.y , input.x * 70, Time.deltaTime * 1.5f);
		rot.z = Mathf.LerpAngle(rot.z , input.x * 50, Time.deltaTime * 1.5f);
		
		transform.localEulerAngles = rot;
	}
}
