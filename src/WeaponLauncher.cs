using UnityEngine;

public class WeaponLauncher : MonoBehaviour
{
	public GameObject missile;
	float nextShot;

	/// <summary>
	/// Every touch event in the missile button calls this, so it keeps its own 0.5 second delay.
	/// </summary>
	public void Shoot()
	{
		int missileLeft = PlayerPrefs.GetInt("MissileLeft");
		if(missileLeft <= 0 || Time.time < nextShot)
			return;
		GameObject GO=(GameObject)Instantiate(missile, transform.position, transform.rotation);
		GO.rigidbody.AddForce(transform.forward *15000);
		PlayerPrefs.SetInt("MissileLeft", missileLeft - 1);
		nextShot = Time.time + 0.5f;
	}
}
