/*
 * Points this object at a crosshair every frame and, between ShootEnter and ShootExit calls,
 * spawns copies of the bullet prefab from a stock of 200 rounds, at most one every 0.15 seconds.
 * Each copy is pushed by its rigidbody toward the point a raycast from the crosshair hits, or
 * straight ahead if nothing is hit. The angle between this object's forward and its parent's
 * forward is computed at the end of Update, so it gates firing in the next frame. The same angle
 * decides whether the crosshair is drawn.
 */
using UnityEngine;
using UnityEngine.UI;
public class FireControllerBullet : MonoBehaviour {
	public Transform Crosshair;
	public GameObject bullet;
	private float t;
	
	Rect RectFire;

	private Vector3 bulletDirection;

	private float angle;

	private bool isShoot;

	private int totalBullets;
	private int totalBulletsFire;

	public Text totalBulletsInHand;

	public AudioClip fireSound;

	// Use this for initialization
	void Start () {
		t=Time.time;
		isShoot = false;
		totalBullets = 200;
		totalBulletsFire = 0;
	}
	
	// Update is called once per frame
	void Update () {

		transform.LookAt(Crosshair);
		RaycastHit Hit;
		// The ray runs backwards along the crosshair's forward axis; a zero direction marks the
		// no-hit case for the firing code.
		if (Physics.Raycast(Crosshair.position, -Crosshair.forward, out Hit))
		{
			Debug.DrawLine(Crosshair.position, Hit.point, Color.red);
			bulletDirection = Hit.point - transform.position;
		}
		else
		{
			bulletDirection = Vector3.zero;
		}
		

		// A stored value of 1 is reset to 0 before the 50 rounds are added, so each setting of the
		// flag grants a single pack.
		if (PlayerPrefs.GetInt("BulletPack") == 1) {
			PlayerPrefs.SetInt("BulletPack", 0);
			totalBullets += 50;
			print("Got Bullet Pack");
		}

		if (isShoot) {
				if ((angle >= 0 && angle <= 22)) {
					// Cooldown example: a shot at 2.00 blocks firing until Time.time passes 2.15;
					// this return also skips the ammo text and angle update for that frame.
					if (t + 0.15f > Time.time)
						return;
					if (totalBulletsFire < totalBullets) {
						GameObject game = (GameObject)Instantiate (bullet, transform.position, transform.rotation);
						totalBulletsFire++;
						//add bullet sound
						audio.PlayOneShot(fireSound);
						// The hit offset is not normalised, so the push grows with distance to the
						// target.
						if(bulletDirection == Vector3.zero)
							game.rigidbody.AddForce (transform.forward * 35000);
						else
							game.rigidbody.AddForce(bulletDirection * 150);
						t = Time.time;
					}
			}
		}

		totalBulletsInHand.text = ""+(totalBullets-totalBulletsFire);

		float dotpro = Vector3.Dot (transform.forward, transform.parent.forward);
		dotpro /= transform.forward.magnitude * transform.parent.forward.magnitude;
		// A normalised dot of about 0.927 gives about 22 degrees.
		angle = Mathf.Acos (Mathf.Clamp (dotpro, -1f, 1f)) * Mathf.Rad2Deg;
		if (angle >= 0 && angle <= 22)
			Crosshair.gameObject.renderer.enabled = true;
		else
			Crosshair.gameObject.renderer.enabled = false;
	}
	
	public void ShootEnter()
	{
		isShoot = true;
	}
	
	public void ShootExit()
	{
		isShoot = false;
	}
}
