/*
 * Flies this object forward at 10.5 units per second, holds it between heights 3 and 6 and x
 * between -4 and 0, and writes its truncated height to a tagged GUI text. Calibrated accelerometer
 * input on Android, or keyboard axes elsewhere, is eased into pitch, roll and yaw kept in rot,
 * which Start seeds from the initial local angles.
 */
using UnityEngine;

public class HeliController : MonoBehaviour {
	private Vector3 rot;
	private Vector3 input;
	Rect RectForward;
	Rect RectBack;
	
	// Use this for initialization
	void Start () {
		rot = transform.localEulerAngles;
	}

	void Begin2(int fid, Vector2 pos){

	}
	void Ended2(int fid, Vector2 pos){
	}
	void Cancelled2(int fid, Vector2 pos){
	}
	void Moved2(int fid, Vector2 pos){
	}
	void Stationary2(int fid, Vector2 pos){
	}

	void OnDestroy(){
	}
	// Update is called once per frame
	void Update () {
		transform.Translate(Vector3.forward*Time.deltaTime*10.5f);

		// Out-of-range positions snap just inside, e.g. y 2.95 becomes 3.1.
		if(transform.position.y <= 3)
			transform.position = new Vector3(transform.position.x, 3.1f, transform.position.z);
		else if(transform.position.y >= 6)
			transform.position = new Vector3(transform.position.x, 5.9f, transform.position.z);

		GameObject.FindGameObjectWithTag("text").guiText.text = ""+(int)transform.position.y;

		if(transform.position.x <= -4)
			transform.position = new Vector3(-3.9f, transform.position.y, transform.position.z);
		else if(transform.position.x >= 0)
			transform.position = new Vector3(-0.1f, transform.position.y, transform.position.z);

		//real input from device
		

		
		input = (Application.platform == RuntimePlatform.Android)? AccelerometerCalibrator.CalliberatedInput: new Vector3(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));
		// Pitch eases toward 30 degrees per unit of vertical input, roll toward -45 per unit of
		// horizontal input.
		rot.x = Mathf.LerpAngle(rot.x, input.y*30, Time.deltaTime*1);
		rot.z = Mathf.LerpAngle(rot.z, input.x *-45, Time.deltaTime*2);
		// Yaw turns only while inside ±22 degrees, and the next line pulls it back toward 0 each
		// frame, so the nose recentres once input stops.
		if(input.x != 0 && rot.y > -22 && rot.y < 22){
			rot.y = Mathf.LerpAngle(rot.y, input.x * 50 + rot.y, Time.deltaTime*2);
		}
		rot.y = Mathf.LerpAngle(rot.y, 0, Time.deltaTime*2);
		transform.localEulerAngles = rot;

	}
	void OnGUI(){
	}
}
