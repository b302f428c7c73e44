/*
 * Drives the example's level through the stubs' static Input and Program's Press and Lift, and
 * steps time with Engine.Frame. The constructor points PlayerPrefs at a fresh temporary file and
 * resets the platform, axes, tilt and touches. It then loads a new scene, so each fact starts from
 * the same layout with no saved missiles. Helpers find objects by name, count clones by their
 * (Clone) suffix, and turn seconds into 0.02 s frames.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Each job through the example's scene and the engine's frames, as the start runs them; one class, so they run one at a time.
public class GameTests
{
	public GameTests()
	{
		// GetInt gives 0 for a key missing from the deleted file, so MissileLeft starts at zero,
		// and the prefs file beside the program is left alone.
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt");
		File.Delete(PlayerPrefs.path);
		Application.platform = RuntimePlatform.LinuxPlayer;
		Input.axes.Clear();
		Input.acceleration = Vector3.zero;
		// Releases the mouse and marks any finger left by an earlier test as ended; the first
		// frame then drops it.
		Program.Lift();
		Program.Load();
	}

	static Transform Heli { get { return GameObject.Find("Heli").transform; } }
	static string BulletsText { get { return GameObject.Find("Bullets").GetComponent<UnityEngine.UI.Text>().text; } }
	static FireControllerBullet Gun { get { return GameObject.Find("Gun").GetComponent<FireControllerBullet>(); } }
	/// <summary>
	/// Maps an angle from 0 to 360 into -180 to 180, so a small left turn reads negative: 350 gives
	/// 530 % 360 - 180 = -10.
	/// </summary>
	static float Yaw(string name) { return (GameObject.Find(name).transform.localEulerAngles.y + 180) % 360 - 180; }
	static int Flying(string name) { return Engine.Objects.Count(o => o.name == name + "(Clone)"); }

	static void Run(float seconds)
	{
		// Rounding keeps a quotient that lands just under a whole number from losing a frame; 0.1
		// s is 5 frames and 0.02 s is one.
		for (int frames = (int)System.Math.Round(seconds / Time.deltaTime); frames > 0; frames--)
			Engine.Frame();
	}

	// Runs until one more is fired, and gives it where it was made.
	static Transform Fired(string name)
	{
		// Stops on any change in the count and fails after 50 frames; the new clone is last in the
		// list because the GameObject constructor appends.
		for (int count = Flying(name), frames = 0; Flying(name) == count; frames++)
		{
			Assert.True(frames < 50, name + " not fired");
			Engine.Frame();
		}
		return Engine.Objects.Last(o => o.name == name + "(Clone)").transform;
	}

	[Fact]
	public void FlightKeepsHeightAndSideInTheirBands()
	{
		Run(1);
		Assert.Equal(10.5f, Heli.position.z, 2);
		Input.axes["Vertical"] = -1;
		Run(5);
		Assert.InRange(Heli.position.y, 5.9f, 6f);
		Assert.Equal("5", GameObject.Find("Height").guiText.text);
		Input.axes["Vertical"] = 0;
		Input.axes["Horizontal"] = -1;
		Run(4);
		Assert.InRange(Heli.position.x, -4f, -3.9f);
		Input.axes["Horizontal"] = 1;
		Run(6);
		Assert.InRange(Heli.position.x, -0.1f, 0f);
	}

	[Fact]
	public void AndroidTiltHeldAtStartIsCalibratedAway()
	{
		Application.platform = RuntimePlatform.Android;
		Input.acceleration = new Vector3(0.5f, 0.2f, 0);
		Run(3);
		Assert.InRange(Yaw("Heli"), -0.5f, 0.5f);
		Assert.InRange(Yaw("Camera"), -0.5f, 0.5f);
		Input.acceleration = new Vector3(1, 0.2f, 0);
		Run(0.5f);
		Assert.InRange(Yaw("Heli"), 5, 22);
		Assert.InRange(Yaw("Camera"), 5, 70);
	}

	[Fact]
	public void GunFiresOnlyWhileTheCrosshairShows()
	{
		Renderer crosshair = GameObject.Find("Crosshair").renderer;
		Input.axes["Horizontal"] = 1;
		Run(2);
		Gun.ShootEnter();
		Run(1);
		Assert.False(crosshair.enabled);
		Assert.Equal(0, Flying("Bullet"));
		Input.axes["Horizontal"] = 0;
		Run(3);
		Assert.True(crosshair.enabled);
		Assert.NotEqual(0, Flying("Bullet"));
	}

	[Fact]
	public void ChaseCameraLeadsHeliUntilItHasNoTarget()
	{
		Transform chase = GameObject.Find("Chase camera").transform;
		Input.axes["Horizontal"] = 1;
		Run(1);
		// The camera should sit exactly 10 units ahead along the helicopter's forward and 1 below,
		// within Vector3's 1e-5 equality.
		Assert.True(chase.position == Heli.position + Heli.forward * 10 + new Vector3(0, -1, 0));
		chase.gameObject.GetComponent<SmoothFollowBB1>().target = null;
		Vector3 kept = chase.position;
		Run(1);
		Assert.True(chase.position == kept);
	}

	[Fact]
	public void GunCountsDownItsBulletsAndPacksAddFifty()
	{
		Run(0.1f);
		Gun.ShootEnter();
		Run(1);
		// 194 with 6 flying means 200 at the start. Passing the bullet pack at z 60 makes the
		// total 250, and fired clones stay in the scene, so all 250 are counted at the end.
		Assert.Equal(6, Flying("Bullet"));
		Assert.Equal("194", BulletsText);
		Run(5);
		Assert.Equal((250 - Flying("Bullet")).ToString(), BulletsText);
		Run(35);
		Assert.Equal("0", BulletsText);
		Run(1);
		Assert.Equal(250, Flying("Bullet"));
	}

	[Fact]
	public void TouchButtonsFireGunsInTurnAndMissilesFromTheirCount()
	{
		Run(0.5f);
		Program.Press(100, 100);
		Run(1);
		Assert.Equal(0, Flying("Bullet"));
		// Press measures y from the bottom, and TouchHandler's Raise flips it for GUI rects: 400
		// arrives as 1080 - 400 = 680, and 600 as 480.
		Program.Press(1700, 400);
		Transform left = Fired("Bullet");
		float time = Time.time;
		Assert.True(left.position.x < Heli.position.x);
		Assert.True(Fired("Bullet").position.x > Heli.position.x);
		Assert.InRange(Time.time - time, 0.39f, 0.45f);
		Program.Press(1700, 600);
		Run(1);
		// No missile flies while MissileLeft is 0; eight more seconds carry the helicopter past
		// the missile pack at z 90, which raises it to 1.
		Assert.Equal(0, Flying("Missile"));
		Program.Lift();
		Run(8);
		Assert.Equal(1, PlayerPrefs.GetInt("MissileLeft"));
		Program.Press(1700, 600);
		Run(1);
		Assert.Equal(1, Flying("Missile"));
		Assert.Equal(0, PlayerPrefs.GetInt("MissileLeft"));
	}

	[Fact]
	public void PacksAreTakenByHeliAloneAndJumpAhead()
	{
		StringWriter output = new StringWriter();
		System.Console.SetOut(output);
		Transform bulletPack = GameObject.Find("Bullet pack").transform, missilePack = GameObject.Find("Missile pack").transform;
		// A bare Bullet(Clone) with a collider on the missile pack must not take it, so the pack
		// stays at z 90 and no missile is added.
		new GameObject("Bullet(Clone)").AddComponent<Collider>().transform.position = missilePack.position;
		Run(1);
		Assert.Equal(90, missilePack.position.z);
		Assert.Equal(0, PlayerPrefs.GetInt("MissileLeft"));
		Run(8.5f);
		// The (.|\n)* parts let the pattern span lines, so this checks the order: bullet pack
		// sound, its message, then the missile pack sound.
		Assert.Matches("sound: bullet pack(.|\n)*Got Bullet Pack(.|\n)*sound: missile pack", output.ToString());
		Assert.Equal(1, PlayerPrefs.GetInt("MissileLeft"));
		Assert.Equal(4, bulletPack.position.y);
		Assert.InRange(bulletPack.position.z, 560, 759);
		Assert.InRange(missilePack.position.y, 3, 4);
		Assert.InRange(missilePack.position.z, 390, 489);
		// A pack left 60 units behind must jump 300 to 399 units ahead of that point within one
		// frame.
		float behind = Heli.position.z - 60;
		missilePack.position = new Vector3(-2, 4, behind);
		Run(0.02f);
		Assert.InRange(missilePack.position.z, behind + 300, behind + 399);
	}

	[Fact]
	public void AdsShowTheInterstitialOnTheFirstLoadOnly()
	{
		// These statics outlive Load and the constructor leaves them alone, so the test sets them
		// before loading.
		ADSintializer.check = false;
		adsController.FIRSTTIME = true;
		StringWriter output = new StringWriter();
		System.Console.SetOut(output);
		Program.Load();
		Run(2.1f);
		foreach (string shown in new[] { "initialize", "Heyzap interstitial", "AdMob banner", "AdMob interstitial hidden", "Leadbolt caches module video" })
			Assert.Contains("ads: " + shown, output.ToString());
		Assert.False(adsController.FIRSTTIME);
		output.GetStringBuilder().Clear();
		Program.Load();
		Run(0.1f);
		Assert.Contains("ads: AdMob banner", output.ToString());
		Assert.DoesNotContain("Heyzap interstitial", output.ToString());
		GameObject.Find("Game").GetComponent<ADSintializer>().videoAd();
		GameObject.Find("Game").GetComponent<ADSintializer>().callUnityAds();
		Assert.Contains("ads: Leadbolt video", output.ToString());
		Assert.Contains("ads: Unity Ads video", output.ToString());
	}
}
