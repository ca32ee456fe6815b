// Job 8, playing a stage: one test per job through the scripts as the engine runs them.
using UnityEngine;
using Xunit;

public class StageJobTests : StageLayout
{
	[Fact]
	public void ALeftDragOrHKUJTurnsThePlayerPitchClampedAndPPauses()
	{
		Host.Frame();
		// A touch begins at x 100 and moves 100 pixels right. Over the two frames after the move,
		// the yaw turns by 1.15 degrees.
		Host.Touch(Host.TouchAt(100, 300, TouchPhase.Began)); Host.Frame();
		Host.Touch(Host.TouchAt(200, 300, TouchPhase.Moved)); Host.Frames(2);
		Assert.Equal(1.15f, P.transform.eulerAngles.y, 3);
		// One frame of K adds the same 1.15 degrees as the drag, giving 2.3.
		Host.Keys(KeyCode.K); Host.Frame();
		Assert.Equal(2.3f, P.transform.eulerAngles.y, 3);
		// Three frames of H turn left by 3 × 1.15 = 3.45 degrees, so 2.3 wraps round to 358.85.
		Host.Keys(KeyCode.H); Host.Frames(3);
		Assert.Equal(358.85f, P.transform.eulerAngles.y, 3);
		// Holding U for a second pitches up until x stops at 335, which is 25 degrees above level.
		// Two seconds of J then stop at 35 below.
		Host.Keys(KeyCode.U); Host.Run(1);
		Assert.Equal(335, P.transform.eulerAngles.x, 3);
		Host.Keys(KeyCode.J); Host.Run(2);
		Assert.Equal(35, P.transform.eulerAngles.x, 3);
		Host.Keys(KeyCode.P); Host.Frame();
		Assert.Equal(0, Time.timeScale);
		// The keys are released for a frame between the two P presses, so the second press is seen
		// as a new one and resumes.
		Host.Keys(); Host.Frame(); Host.Keys(KeyCode.P); Host.Frame();
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void BFHeldFiresAtTheRateWithRecoilFlashSoundAndTakes20FromABody()
	{
		// The zombie is 20 ahead on the gun's line, and the first short burst takes 20 of its 100
		// health.
		zombie z = Zombie(20);
		Host.Frame();
		Transform holder = Gun.transform.parent;
		Fire(0.02f);
		Assert.Equal(1, class_handler.bulletUsed);
		Assert.Equal(80, z.health);
		Assert.True(z.hit);
		// Recoil pushes the holder back from local z 1 to 0.93, and ten frames later it has eased
		// back near 1.
		Assert.Equal(0.93f, holder.localPosition.z, 3);
		Assert.Equal(1, holder.Find("Flash").renderer.material.GetColor("_TintColor").a);
		Assert.Equal(1, Count("sound"));
		// Holding F for 0.42 s in total after the first shot fires nothing more, and a further 0.4
		// s fires the second. So the gap between shots lies between about 0.42 and 0.82 seconds.
		Fire(0.4f);
		Assert.Equal(1, class_handler.bulletUsed);
		Fire(0.4f);
		Assert.Equal(2, class_handler.bulletUsed);
		Assert.Equal(60, z.health);
		Host.Frames(10);
		Assert.Equal(1, holder.localPosition.z, 1);
	}

	[Fact]
	public void CTheSavedWeaponIdPicksTheActiveWeapon()
	{
		GameObject m4 = Gun.transform.parent.gameObject, sw = m4.transform.parent.gameObject;
		// Two more weapons are added under the switch beside the M4 and given to it in list order.
		GameObject m16 = Kid(sw, "com.AlroNo.Survivor.M16"), mk = Kid(sw, "com.AlroNo.Survivor.MK12");
		sw.GetComponent<weapon_switch>().weapon = new[] { m4, m16, mk };
		// Before any weapon is saved, only the M4 is active.
		Host.Frame();
		Assert.True(m4.activeInHierarchy);
		Assert.False(m16.activeInHierarchy || mk.activeInHierarchy);
		// Saving an id activates the weapon with that name within 0.3 s and deactivates the
		// others.
		PlayerPrefs.SetString("weapon", "com.AlroNo.Survivor.MK12");
		Host.Run(0.3f);
		Assert.True(mk.activeInHierarchy);
		Assert.False(m4.activeInHierarchy || m16.activeInHierarchy);
	}

	void Menu(float row)
	{
		// lg is 5% of the width in integer maths; a width of 1000 gives 50.
		int lg = Screen.width * 5 / 100;
		// x is 34.6% of the width plus 1.5 lg. y is the row fraction of the height, moved by
		// G.menuSlide and down half an lg, so the click follows the menu as it slides.
		Host.Click(Screen.width * (0.46f - 0.114f) + lg * 1.5f, Screen.height * row - G.menuSlide + lg / 2f);
		Host.Frame();
	}

	[Fact]
	public void CThePauseMenuPausesResumesAndGoesToLevel2()
	{
		Host.Frame();
		// A click at the top centre pauses the game: time scale goes to 0 and the GameController's
		// Sound plays.
		Host.Click(Screen.width / 2, 10); Host.Frame();
		Assert.Equal(0, Time.timeScale);
		Assert.True(GC.transform.Find("Sound").audio.isPlaying);
		// Ten frames let the menu slide in before a row is clicked.
		Host.Frames(10);
		// The row at 0.17 of the height resumes play.
		Menu(0.17f);
		Assert.Equal(1, Time.timeScale);
		Assert.False(G.pause);
		// After pausing again, the row at 0.09 loads level 2 with the time scale back at 1.
		Host.Click(Screen.width / 2, 10); Host.Frames(11);
		Menu(0.09f);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void DAHealthPackAdds30AndUsesOneThenSaysNoHealthPack()
	{
		// Two packs are saved. Each tap uses one and adds 30, capped at 100, so 60 becomes 90.
		PlayerPrefs.SetFloat("health", 2);
		item it = Item("health", -0.3f);
		Host.Frame();
		Pl.health = 60;
		Tap(it.transform.position);
		Assert.Equal(90, Pl.health);
		Assert.Equal(1, PlayerPrefs.GetFloat("health"));
		// The second tap uses the last pack, and 90 plus 30 is capped at 100.
		Tap(it.transform.position);
		Assert.Equal(100, Pl.health);
		Pl.health = 50;
		// With no packs left, a tap shows "No Health Pack" and health stays at 50.
		Tap(it.transform.position);
		Host.Run(1);
		Assert.Equal("No Health Pack", Info.text);
		Assert.Equal(50, Pl.health);
	}

	[Fact]
	public void DASmokeBombIsThrownAndBlindsZombiesWithin5ThenSaysNoGrenade()
	{
		// The smoke bomb prefab is tagged smoke, so thrown copies can be counted.
		GameObject s = Make("SmokeBomb", "smoke");
		Add<SphereCollider>(s).radius = 0.1f; Add<Rigidbody>(s); Add<smokebomb>(s);
		Kid(s, "Area");
		Host.Prefab("SmokeBomb", s);
		PlayerPrefs.SetFloat("smokebomb", 1);
		item it = Item("smokebomb", 0.3f);
		// The test expects the zombie at 9 to be blinded and the one at 16 not.
		zombie a = Zombie(9), b = Zombie(16);
		Host.Frame();
		Tap(it.transform.position);
		Host.Run(1);
		Assert.True(a.blind);
		Assert.False(b.blind);
		// A blinded zombie stops moving, so its z is unchanged a second later.
		float z = a.transform.position.z;
		// A second tap with no bombs left shows "No Grenade" and throws nothing, leaving one smoke
		// object.
		Tap(it.transform.position);
		Host.Run(1);
		Assert.Equal(z, a.transform.position.z);
		Assert.Equal("No Grenade", Info.text);
		Assert.Equal(1, Count("smoke"));
	}

	[Fact]
	public void DTheGrenadeExplodesAfter2sKillingZombiesAndDogsInItsRadius()
	{
		// The grenade control sits on the camera with a stock of one.
		control_grenade cg = Add<control_grenade>(Cam);
		Add<AudioSource>(Cam);
		cg.hand = Kid(Cam, "Hand"); cg.grenadeShowOff = Kid(Cam, "ShowOff");
		cg.imageGrenade = new Texture[2]; cg.stock = 1;
		GameObject g = Make("Grenade", "nade");
		Add<Rigidbody>(g); Add<Grenade>(g); Kid(g, "Area", typeof(MeshRenderer));
		cg.grenadePrefab = Host.Prefab("grenade", g);
		Host.Prefab("Explode", Make("Explode", "boom"));
		// The zombie at 5 and the dog at (3, 6) are inside the blast, and the zombie at 30 is not.
		zombie a = Zombie(5), b = Zombie(30);
		dog d = Dog(3, 6);
		Host.Frame();
		// A click at 85% of the width and 60% of the height throws the grenade.
		Host.Click(Screen.width * 0.85f, Screen.height * 0.6f); Host.Frame();
		// At 1.9 s nothing is hurt yet. By 2.1 s the blast has set the zombie's health to -1 and
		// the dog's to -2.
		Host.Run(1.9f);
		Assert.Equal(100, a.health);
		Host.Run(0.2f);
		Assert.Equal(-1, a.health);
		Assert.Equal(-2, d.health);
		Assert.Equal(100, b.health);
		Assert.Equal(1, Count("boom"));
		// The show-off object is gone after the throw.
		Assert.False(cg.grenadeShowOff);
		// A second click with the stock spent makes no new grenade, and the first one is gone by
		// then.
		Host.Click(Screen.width * 0.85f, Screen.height * 0.6f); Host.Frame();
		Assert.Equal(0, Count("nade"));
	}

	[Fact]
	public void EAZombieCountsInChasesAttacksReactsAndDiesOnceWithTheKillRecorded()
	{
		zombie z = Zombie(8);
		Host.Frame();
		// The zombie counts itself in on its first frame.
		Assert.Equal(1, G.zombieNum);
		Host.Run(1);
		// Within a second it has moved in from z 8.
		Assert.True(z.transform.position.z < 7.2f);
		Host.Run(1.8f);
		// By 2.8 s it has attacked once for 20.
		Assert.Equal(80, Pl.health);
		Assert.True(P.transform.Find("SoundHurt").audio.isPlaying);
		Fire(0.02f); Host.Frame();
		Assert.True(z.animation.IsPlaying("hit"));
		// Holding fire for 2.2 s kills it. The kill moves it from zombieNum to zombieDie, adds 1
		// to the saved zombieCount and updates the counter text.
		Fire(2.2f); Host.Frame();
		Assert.Equal(1, G.zombieDie);
		Assert.Equal(0, G.zombieNum);
		Assert.Equal(1, PlayerPrefs.GetFloat("zombieCount"));
		Assert.Equal("1", GameObject.FindWithTag("zombieCount").guiText.text);
		Assert.True(z.animation.IsPlaying("death"));
		// The body is destroyed within 5.5 s of the death.
		Host.Run(5.5f);
		Assert.False(z);
	}

	[Fact]
	public void EADogChasesBitesAndDies()
	{
		class_handler.dogSpeed = 3;
		// The angry dog at (0, 10) chases, while the calm dog at (20, 20) never moves.
		dog d = Dog(0, 10), calm = Dog(20, 20);
		d.angry = true;
		Host.Frame();
		Host.Run(1);
		Assert.True(d.transform.position.z < 8);
		Host.Run(1.2f);
		// A bite takes 5 health.
		Assert.Equal(95, Pl.health);
		Fire(0.02f); Host.Frame();
		// One shot kills the dog at -2 health, and the kill adds to zombieCount as well.
		Assert.Equal(-2, d.health);
		Assert.Equal(1, PlayerPrefs.GetFloat("zombieCount"));
		Host.Run(5.5f);
		Assert.False(d);
		Assert.Equal(new Vector3(20, 0, 20), calm.transform.position);
	}

	[Fact]
	public void EARatWandersAndBites()
	{
		// A rat 3 ahead wanders off its spot.
		GameObject r = At(Make("Rat"), 0, 3);
		Add<CharacterController>(r); Add<Animation>(r); Add<mouse>(r);
		Host.Run(0.6f);
		Assert.NotEqual(new Vector3(0, 0, 3), r.transform.position);
		// Within 0.6 s it has bitten for 0.6.
		Assert.Equal(99.4f, Pl.health, 3);
		Assert.Equal("Rat Bite!", Info.text);
	}

	[Fact]
	public void EALaserHurtsThePlayerUntilTheLevelFails()
	{
		// The laser is turned 180 degrees at z 5, so its beam points back towards the player at
		// the origin.
		Laser(5, 180);
		Host.Frames(2);
		// After two frames health is 50, shown on the panel, and the hurt sound plays.
		Assert.Equal(50, Pl.health);
		Assert.Equal("50", P.transform.Find("DigitalPanel/Health").GetComponent<TextMesh>().text);
		Assert.True(P.transform.Find("SoundHurt").audio.isPlaying);
		// Ten more frames end the level with Failed.
		Host.Frames(10);
		Assert.Equal("Failed", Application.loadedLevelName);
	}

	[Fact]
	public void EASpawnerStopsAtItsLimit()
	{
		GameObject z = Zombie(0).gameObject;
		Host.Prefab("zombie", z);
		spawn s = Add<spawn>(At(Make("Spawner"), 0, 60));
		// At one spawn a second, four seconds would give more than two zombies, but the limit
		// keeps the count at two.
		s.Target = z; s.Interval = 1; s.Radius = 2; s.Limit = 2;
		Host.Run(4);
		Assert.Equal(2, Count("zombie"));
		Assert.Equal(2, G.zombieNum);
	}

	[Fact]
	public void FAShotCrateDropsMoneyThatWalkingUpAddsToCredit()
	{
		PlayerPrefs.SetFloat("treasure", 100);
		PlayerPrefs.SetFloat("stage", 1);
		crate c = Crate(8);
		Host.Frame();
		Fire(0.02f);
		// A hit crate hides its renderer and spawns one set of break pieces.
		Assert.False(c.renderer.enabled);
		Assert.Equal(1, Count("debris"));
		itemTake t = GameObject.FindWithTag("money").GetComponent<itemTake>();
		float amount = t.amount;
		Assert.True(amount > 0);
		Host.Frame();
		Assert.False(t.taken);
		// The money is only taken once the player walks 5 onto it. Then the amount is saved as
		// credit and also held in G.
		Walk(0, 5);
		Assert.Equal(amount, PlayerPrefs.GetFloat("credit"));
		Assert.Equal(amount, G.credit);
		// Within 1.1 s the money object is gone, and the credit is not added twice.
		Host.Run(1.1f);
		Assert.Equal(0, Count("money"));
		Assert.Equal(amount, PlayerPrefs.GetFloat("credit"));
	}

	[Fact]
	public void GTheTimerRunningOutLoadsSuccess()
	{
		counter c = Add<counter>(Make("Timer"));
		// With timeCalc 3, the test expects the bar's x scale to be one third at 2.5 s and Success
		// to load once the time is up.
		c.timeCalc = 3;
		Host.Run(2.5f);
		Assert.Equal(1 / 3f, c.transform.localScale.x, 3);
		Assert.Equal("", Application.loadedLevelName);
		Host.Run(2);
		Assert.Equal("Success", Application.loadedLevelName);
	}

	[Fact]
	public void GEnteringTheFinishWithNoZombiesLeftGivesStarsLessDeathsAndLoads3()
	{
		// Unlock starts at 1 and the finish is for stage 2, so passing it raises unlock to 2. The
		// zombie with a head collider dies to one shot first.
		PlayerPrefs.SetFloat("unlock", 1);
		GameObject f = Finish(2);
		Zombie(20, "head");
		Host.Frame();
		Fire(0.02f); Host.Frame();
		// With no zombies left, the finish shows FINISH.
		Assert.Equal("FINISH", f.transform.Find("Msg").GetComponent<TextMesh>().text);
		// Walking 3 along x enters the trigger. This loads level 3 and saves 4 stars for stage 2
		// and as scoreStar.
		Walk(3, 0);
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal(4, PlayerPrefs.GetFloat("stage2star"));
		Assert.Equal(4, PlayerPrefs.GetFloat("scoreStar"));
		Assert.Equal(2, PlayerPrefs.GetFloat("unlock"));
	}
}
