/*
 * Keeps a missile pickup ahead of the player helicopter, and each time the player touches it,
 * raises the MissileLeft count stored in PlayerPrefs by one.
 */
using UnityEngine;

public class MissilePack : MonoBehaviour {
	int totalMissile;
	public GameObject playerHeli;
	int random;
	int randomHeight;
	public AudioClip missilePackSound;
	
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(playerHeli.transform.position.z > transform.position.z + 50)
		{
			random = Random.Range(300,400);
			// Integer Random.Range excludes its maximum, so the height is 3 or 4 and the forward
			// jump is 300 to 399 units.
			randomHeight = Random.Range(3,5);
			transform.position = new Vector3 (transform.position.x , randomHeight ,transform.position.z);
			transform.position +=new Vector3(0 , 0 , random);
		}
		
	}
	void FixedUpdate()
	{
		// Re-reading every physics step picks up any changes made to MissileLeft elsewhere before
		// a pickup adds one.
		totalMissile = PlayerPrefs.GetInt("MissileLeft");
	}
	void OnTriggerEnter(Collider coll1)
	{
		if (coll1.gameObject.tag == "Player") { 
			totalMissile ++;
			audio.PlayOneShot(missilePackSound);
			PlayerPrefs.SetInt("MissileLeft" , totalMissile);
			random = Random.Range(300,400);
			randomHeight = Random.Range(3,5);
			transform.position = new Vector3 (transform.position.x , randomHeight ,transform.position.z);
			transform.position +=new Vector3(0 , 0 , random); 
		}
	}
}
