/*
 * Keeps a bullet pickup ahead of the player helicopter; touching it sets the BulletPack
 * PlayerPrefs flag to 1, which Start resets to 0.
 */
using UnityEngine;

public class BulletPack : MonoBehaviour 
{
	public AudioClip bulletPackSound;
	public GameObject playerHeli;
	int random;
	int randomHeight;
	
	void Start ()
	{
		PlayerPrefs.SetInt("BulletPack" , 0);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(playerHeli.transform.position.z > transform.position.z + 50)
		{
			random = Random.Range(500,700);
			// Integer Random.Range excludes its maximum, so the height is always 4 and the forward
			// jump is 500 to 699 units.
			randomHeight = Random.Range(4,5);
			transform.position = new Vector3 (transform.position.x , randomHeight ,transform.position.z);
			transform.position +=new Vector3(0 , 0 , random);
		}
	}
	void OnTriggerEnter(Collider coll1)
	{
		if (coll1.gameObject.tag == "Player") 
		{
			PlayerPrefs.SetInt("BulletPack" , 1);
			audio.PlayOneShot(bulletPackSound);
			random = Random.Range(500,700);
			randomHeight = Random.Range(4,5);
			transform.position = new Vector3 (transform.position.x , randomHeight ,transform.position.z);
			transform.position +=new Vector3(0 , 0 , random);
		}
	}
}
