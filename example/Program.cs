/*
 * Main calls Load once, then maps each console line to one command; the run command is the only
 * one that advances time and prints a status line. Every command acts through static state in the
 * engine stubs: input fields, the platform, the object list and the PlayerPrefs file. Press, Lift
 * and the axis and tilt commands only change what later frames read. Load clears the scene before
 * building it, so reload starts over with the same layout, but saved prefs carry over.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Plays the engine's part: builds the level's scene in code, feeds the player's input and runs frames.
public static class Program
{
	public static void Load()
	{
		// Without this, a reload would leave the old objects in the list, and the first-by-name
		// lookups in Find would return them instead of the new ones.
		Engine.Clear();
		GameObject heli = Spawn("Heli", null, new Vector3(-2, 4.5f, 0));
		heli.tag = "Player";
		heli.AddComponent<HeliController>();
		heli.AddComponent<Collider>().radius = 1;
		GameObject camera = Spawn("Camera", heli, new Vector3(0, 1, 0));
		camera.AddComponent<CamController>();
		Transform crosshair = Spawn("Crosshair", camera, new Vector3(0, 0, 30)).transform;
		crosshair.localEulerAngles = new Vector3(0, 180, 0);
		crosshair.gameObject.AddComponent<Renderer>();
		GameObject bullet = Prefab("Bullet");

		GameObject gun = Spawn("Gun", heli, new Vector3(0, -0.5f, 1));
		FireControllerBullet gunFire = gun.AddComponent<FireControllerBullet>();
		gunFire.Crosshair = crosshair;
		gunFire.bullet = bullet;
		gunFire.totalBulletsInHand = Spawn("Bullets").AddComponent<Text>();
		gunFire.fireSound = new AudioClip { name = "fire" };
		gun.AddComponent<AudioSource>();

		GameObject weapons = Spawn("Weapons", heli, new Vector3(0, -0.5f, 0.5f));
		FireControllerASM buttons = weapons.AddComponent<FireControllerASM>();
		buttons.Crosshair = crosshair;
		buttons.bullet = bullet;
		buttons.Fire = new Texture();
		buttons.mesileLauncher = weapons.AddComponent<WeaponLauncher>();
		buttons.mesileLauncher.missile = Prefab("Missile");
		buttons.Leftlauncher = Spawn("Left launcher", weapons, new Vector3(-1, 0, 0)).transform;
		buttons.Rightlauncher = Spawn("Right launcher", weapons, new Vector3(1, 0, 0)).transform;

		SmoothFollowBB1 chase = Spawn("Chase camera").AddComponent<SmoothFollowBB1>();
		chase.target = heli.transform;
		chase.distance = 10;
		Spawn("Height").AddComponent<GUIText>().gameObject.tag = "text";

		// Both packs sit on the helicopter's starting x, half a unit below its height of 4.5, at
		// 60 and 90 units ahead along z.
		BulletPack bulletPack = Pack("Bullet pack", 60).AddComponent<BulletPack>();
		bulletPack.playerHeli = heli;
		bulletPack.bulletPackSound = new AudioClip { name = "bullet pack" };
		MissilePack missilePack = Pack("Missile pack", 90).AddComponent<MissilePack>();
		missilePack.playerHeli = heli;
		missilePack.missilePackSound = new AudioClip { name = "missile pack" };

		GameObject game = Spawn("Game");
		game.AddComponent<ADSintializer>();
		game.AddComponent<adsController>();
		game.AddComponent<AccelerometerCalibrator>();
	}

	/// <summary>
	/// The offset is kept as the local position, so it is measured in the parent's frame; with no
	/// parent, or a destroyed one, it is the world position.
	/// </summary>
	static GameObject Spawn(string name, GameObject parent = null, Vector3 localPosition = default)
	{
		GameObject gameObject = new GameObject(name);
		if (parent)
			gameObject.transform.parent = parent.transform;
		gameObject.transform.localPosition = localPosition;
		return gameObject;
	}

	static GameObject Pack(string name, float z)
	{
		GameObject pack = Spawn(name, null, new Vector3(-2, 4, z));
		// With the helicopter's radius of 1, the engine sends OnTriggerEnter once the two centres
		// are under 1 + 1.5 = 2.5 units apart.
		pack.AddComponent<Collider>().radius = 1.5f;
		pack.AddComponent<AudioSource>();
		return pack;
	}

	// Prefabs are not in the running scene; their clones are.
	static GameObject Prefab(string name)
	{
		GameObject prefab = Spawn(name);
		// Clones copy this Rigidbody. WeaponLauncher.Shoot pushes a missile clone with AddForce,
		// and Engine.Frame moves each body by its velocity.
		prefab.AddComponent<Rigidbody>();
		Engine.Objects.Remove(prefab);
		return prefab;
	}

	static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	public static void Main()
	{
		Load();
		string line;
		while ((line = System.Console.ReadLine()) != null)
		{
			try
			{
				// Empty entries are dropped, so doubled spaces make no blank words; an empty line
				// gives no words, and word[0] then throws IndexOutOfRangeException, which prints
				// the usage.
				Command(line.Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries));
			}
			catch (System.Exception e) when (e is System.FormatException || e is System.IndexOutOfRangeException)
			{
				System.Console.WriteLine("commands: android | axis H V | tilt X Y Z | touch X Y | lift | shoot | stop | video | unityads | reload | run N");
			}
		}
	}

	static void Command(string[] word)
	{
		switch (word[0])
		{
			case "android": Application.platform = RuntimePlatform.Android; break;
			case "axis": Input.axes["Horizontal"] = Number(word[1]); Input.axes["Vertical"] = Number(word[2]); break;
			case "tilt": Input.acceleration = new Vector3(Number(word[1]), Number(word[2]), Number(word[3])); break;
			case "touch": Press(Number(word[1]), Number(word[2])); break;
			case "lift": Lift(); break;
			case "shoot": Find<FireControllerBullet>("Gun").ShootEnter(); break;
			case "stop": Find<FireControllerBullet>("Gun").ShootExit(); break;
			case "video": Find<ADSintializer>("Game").videoAd(); break;
			case "unityads": Find<ADSintializer>("Game").callUnityAds(); break;
			case "reload": Load(); break;
			case "run":
				// Each frame is 0.02 s, so "run 50" advances one second; a count of zero or less
				// runs nothing but still prints the status.
				for (int frames = int.Parse(word[1]); frames > 0; frames--)
					Engine.Frame();
				Status();
				break;
			default: throw new System.FormatException();
		}
	}

	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	// The mouse button, or on Android a finger (moved if already down), at a screen point from the bottom left.
	public static void Press(float x, float y)
	{
		Input.mousePosition = new Vector3(x, y, 0);
		Input.mouseDown = Application.platform != RuntimePlatform.Android;
		// Only one finger exists: the first press makes it Began, and a press while a touch is
		// still listed moves it. After Lift, the next Frame drops the ended touch, so the
		// following press begins again.
		if (!Input.mouseDown)
			Input.touches = new[] { new Touch { position = Input.mousePosition, phase = Input.touches.Length > 0 ? TouchPhase.Moved : TouchPhase.Began } };
	}

	public static void Lift()
	{
		Input.mouseDown = false;
		// Touch is a struct, so the lambda changes its own copy and returns it; Update sees Ended
		// in the next frame before Frame removes the touch.
		Input.touches = Input.touches.Select(t => { t.phase = TouchPhase.Ended; return t; }).ToArray();
	}

	static void Status()
	{
		// The missile count is read from PlayerPrefs, not from the scene.
		Transform heli = Find<Transform>("Heli");
		System.Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "t {0:F2} heli {1} {2} height {3} camera {4} chase {5} crosshair {6} bullets {7} missiles {8} flying {9}+{10}",
			Time.time, heli.position, heli.localEulerAngles, Find<GUIText>("Height").text, Find<Transform>("Camera").localEulerAngles,
			Find<Transform>("Chase camera").position, Find<Renderer>("Crosshair").enabled ? "on" : "off", Find<Text>("Bullets").text,
			PlayerPrefs.GetInt("MissileLeft"), Engine.Objects.Count(o => o.name == "Bullet(Clone)"), Engine.Objects.Count(o => o.name == "Missile(Clone)")));
	}
}
