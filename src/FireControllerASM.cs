/*
 * Aims the guns at a crosshair and fires from two on-screen buttons driven by TouchHandler events.
 * Update points this object and both launchers at the crosshair. It raycasts from the crosshair to
 * get a bullet direction and measures the angle between this object's forward and its parent's.
 * The crosshair shows, and the gun button fires, only within 22 degrees. The missile button calls
 * Shoot on every touch event inside it, while the gun button spawns bullets at most every 0.4 s,
 * alternating between the left and right launchers.
 */
using UnityEngine;

public class FireControllerASM : MonoBehaviour 
{
	public WeaponLauncher mesileLauncher;
	public Transform Crosshair;
	public GameObject bullet;
	/// <summary>
	/// Time of the last bullet; Start sets it, so the first bullet waits 0.4 s after the scene
	/// begins.
	/// </summary>
	float t;
	Rect RectFire;
	Rect RectFireM;
	public Texture Fire;
	Vector3 bulletDirection;
	public Transform Rightlauncher;
	public Transform Leftlauncher;
	public Transform launcher;			
	/// <summary>
	/// Degrees between this object's forward and its parent's forward, recomputed in Update and
	/// read by the touch handlers.
	/// </summary>
	float angle;	
	/// <summary>
	/// Counts bullets fired; its parity picks which branch runs and so which launcher fires next.
	/// </summary>
	int chk;
	int mesileFID = -1;

/// <summary>
/// Removing freshly built delegates works because delegate equality compares target and method, so
/// this undoes exactly what Start added.
/// </summary>
void OnDestroy()
	{
		TouchHandler.SharedHandler().onTouchesBegin -= new TouchHandler.TTouches(Begin);
		TouchHandler.SharedHandler().onTouchesEnded -= new TouchHandler.TTouches(Ended);
		TouchHandler.SharedHandler().onTouchesCancelled -= new TouchHandler.TTouches(Cancelled);
		TouchHandler.SharedHandler().onTouchesMoved -= new TouchHandler.TTouches(Moved);
		TouchHandler.SharedHandler().onTouchesStationary -= new TouchHandler.TTouches(Stationary);
	}
	
	void Start ()
	{
		launcher = Leftlauncher;
		t = Time.time;
		// Both buttons are squares sized from screen height at 82.5% of screen width; on 1920x1080
		// each is 243 px wide and starts at x 1584.
		RectFireM = new Rect(Screen.width * 0.825f , Screen.height * 0.3f , Screen.height * 0.225f , Screen.height * 0.225f);
		RectFire = new Rect(Screen.width * 0.825f , Screen.height * 0.55f , Screen.height * 0.225f , Screen.height * 0.225f);
		
		TouchHandler.stimulateMouseTouches = true;
		TouchHandler.SharedHandler().onTouchesBegin += new TouchHandler.TTouches(Begin);
		TouchHandler.SharedHandler().onTouchesEnded += new TouchHandler.TTouches(Ended);
		TouchHandler.SharedHandler().onTouchesCancelled += new TouchHandler.TTouches(Cancelled);
		TouchHandler.SharedHandler().onTouchesMoved += new TouchHandler.TTouches(Moved);
		TouchHandler.SharedHandler().onTouchesStationary += new TouchHandler.TTouches(Stationary);
	}
	
	void Begin(int fid, Vector2 pos)
	{
		// Missile shots have no cooldown here, so each Begin, Moved or Stationary event inside
		// this button calls Shoot.
		if(RectFireM.Contains(pos))
		{
			mesileLauncher.Shoot();

		}
		if(RectFire.Contains(pos) && angle >= 0 && angle <=22)
		{
			// Cooldown check: with t at 10.0, touches before 10.4 s spawn nothing.
			if(t + 0.4f > Time.time) return;
				
				// An even count fires and switches to the right launcher; an odd count fires and
				// switches back to the left.
				if(chk % 2== 0)
				{
					GameObject GO=(GameObject)Instantiate(bullet, launcher.position, launcher.rotation);
					// With no raycast hit, the bullet gets a fixed 15000 force along this object's
					// forward. Otherwise the unnormalized vector to the hit is scaled by 250, so a
					// hit 40 units away gives 10000.
					if(bulletDirection==Vector3.zero)
					{
						GO.rigidbody.AddForce(transform.forward *15000);
					}else
					{
						GO.rigidbody.AddForce(bulletDirection *250);
					}
					
					t = Time.time;
					
					chk++;
					launcher = Rightlauncher;
				}
				else
				{
					GameObject GOG=(GameObject)Instantiate(bullet, launcher.position, launcher.rotation);
					if(bulletDirection==Vector3.zero)
					{
						GOG.rigidbody.AddForce(transform.forward *15000);
					}else
					{
						GOG.rigidbody.AddForce(bulletDirection *250);
					}
					
					t = Time.time;
					
					chk++;
					launcher = Leftlauncher;
						}
		}
	}
	
	/// <summary>
	/// Mirrors Begin, so a finger held on a button keeps firing, still limited to one bullet per
	/// 0.4 s.
	/// </summary>
	void Stationary(int fid, Vector2 pos)
	{
		if(RectFireM.Contains(pos))
		{
			mesileLauncher.Shoot();
			
		}
		if(RectFire.Contains(pos) && angle >=0 && angle <=22)
		{
			if(t + 0.4f > Time.time) return;
			
			if(chk % 2 == 0)
			{
				GameObject GO=(GameObject)Instantiate(bullet, launcher.position, launcher.rotation);
				if(bulletDirection==Vector3.zero)
				{
					GO.rigidbody.AddForce(transform.forward *15000);
				}else
				{
					GO.rigidbody.AddForce(bulletDirection *250);
				}
				t = Time.time;
				
				chk++;
				launcher = Rightlauncher;
			}
			else
			{
				GameObject GOG=(GameObject)Instantiate(bullet, launcher.position, launcher.rotation);
				if(bulletDirection==Vector3.zero)
				{
					GOG.rigidbody.AddForce(transform.forward *15000);
				}else
				{
					GOG.rigidbody.AddForce(bulletDirection *250);
				}
				t = Time.time;
				
				chk++;
				launcher = Leftlauncher;
					}
		}
	}
	
	void Ended(int fid, Vector2 pos)
	{
	}
	
	void Cancelled(int fid, Vector2 pos)
	{
	}

	/// <summary>
	/// Mirrors Begin, so sliding a finger onto a button fires as well.
	/// </summary>
	void Moved(int fid, Vector2 pos)
	{
		if(RectFireM.Contains(pos))
		{
			mesileLauncher.Shoot();
			
		}
		if(RectFire.Contains(pos) && angle >=0 &&angle <= 22)
		{
			if(t + 0.4f > Time.time) return;
			
			if(chk % 2== 0)
			{
				GameObject GO=(GameObject)Instantiate(bullet, launcher.position, launcher.rotation);
				if(bulletDirection==Vector3.zero)
				{
					GO.rigidbody.AddForce(transform.forward * 15000);
				}else
				{
					GO.rigidbody.AddForce(bulletDirection * 250);
				}
				
				t = Time.time;
				
				chk++;
				launcher = Rightlauncher;
			}
			else
			{
				GameObject GOG=(GameObject)Instantiate(bullet, launcher.position, launcher.rotation);
				if(bulletDirection==Vector3.zero)
				{
					GOG.rigidbody.AddForce(transform.forward *15000);
				}else
				{
					GOG.rigidbody.AddForce(bulletDirection *250);
				}
				
				t = Time.time;
				
				chk++;
				launcher = Leftlauncher;
					}
		}
	}
									
	void Update () 
	{
		transform.LookAt(Crosshair);
		Rightlauncher.LookAt(Crosshair);
		Leftlauncher.LookAt(Crosshair);

		
		RaycastHit hit;
		// The ray runs backward along the crosshair's forward axis, and its hit point becomes the
		// bullet target.
		if (Physics.Raycast(Crosshair.position,-Crosshair.forward, out hit))
		{
			Debug.DrawLine (Crosshair.position, hit.point, Color.red);
			// Measured from whichever launcher fires next, since launcher is swapped after each
			// shot.
			bulletDirection=hit.point-launcher.position;
		}else
		{
			bulletDirection=Vector3.zero;
		}
		
		// Dividing the dot product by both magnitudes gives the cosine, and Clamp stops rounding
		// error from making Acos return NaN.
		float scalar = Vector3.Dot(transform.forward, transform.parent.forward);
		scalar /=transform.forward.magnitude * transform.parent.forward.magnitude;
		angle = Mathf.Acos(Mathf.Clamp(scalar, -1f, 1f)) * Mathf.Rad2Deg;
			
		if(angle >=0 && angle <=22)
		{
			Crosshair.gameObject.renderer.enabled = true;
		}
		else
		{
			Crosshair.gameObject.renderer.enabled = false;
		}
	}
		
	void OnGUI()
	{		
		GUI.DrawTexture(RectFireM, Fire);						
		GUI.DrawTexture(RectFire, Fire);
	}
}
