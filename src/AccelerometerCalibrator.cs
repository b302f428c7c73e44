/*
 * Records a resting accelerometer reading 0.2 s after Start and publishes, every frame, the
 * current acceleration minus that reading.
 */
using UnityEngine;

public class AccelerometerCalibrator : MonoBehaviour
{
	static Vector3 FirstInput;
	public static Vector3 CalliberatedInput;
	
	void Start ()
	{
		FirstInput = Vector3.zero;
		Invoke("FirstCalibrate",0.2f);
	}

	void Update ()
	{
		CalliberatedInput = Input.acceleration - FirstInput;
	}
	
	public void Calliberate()
	{
		FirstInput = Input.acceleration;
	}
	
	void FirstCalibrate()
	{
		Calliberate();
	}
}
