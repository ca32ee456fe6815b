// Job 8, playing a stage: the rules the jobs rest on.
using UnityEngine;
using Xunit;

public class StageRuleTests : StageLayout
{
	[Fact]
	public void OnlyARightHalfTouchFiresM16Takes40AndMK12FiresOncePerTouchFor120()
	{
		zombie z = Zombie(20);
		W.typeM4 = false; W.typeM16 = true;
		Host.Frame();
		// A touch on the left half, at x 100, does not fire.
		Host.Touch(Host.TouchAt(100, 300, TouchPhase.Began)); Host.Frame();
		Assert.Equal(100, z.health);
		// A touch on the right half, at x 800, fires the M16, which takes 40.
		Host.Touch(Host.TouchAt(800, 300, TouchPhase.Stationary)); Host.Frame();
		Assert.Equal(60, z.health);
		// The MK12 ignores a touch that is already stationary.
		W.typeM16 = false; W.typeMK12 = true;
		Host.Run(1);
		Host.Touch(Host.TouchAt(800, 300, TouchPhase.Stationary)); Host.Frame();
		Assert.Equal(60, z.health);
		// A touch that has just begun fires the MK12 for 120, and the test expects health 0 rather
		// than -60.
		Host.Touch(Host.TouchAt(800, 300, TouchPhase.Began)); Host.Frame();
		Assert.Equal(0, z.health);
		// The death is counted on the following frame.
		Host.Frame();
		Assert.Equal(1, G.zombieDie);
	}

	[Fact]
	public void THoldsAimModeEasingTheGunInAndTheCameraForward()
	{
		Transform holder = Gun.transform.parent;
		Host.Frame();
		// T is held for a single frame. After 0.4 s of easing, the holder sits near x -0.1 and the
		// camera near z 0.15.
		Host.Keys(KeyCode.T); Host.Frame(); Host.Keys(); Host.Run(0.4f);
		Assert.True(W.targetToggle);
		Assert.InRange(holder.localPosition.x, -0.11f, -0.09f);
		Assert.InRange(Cam.transform.localPosition.z, 0.14f, 0.16f);
		// A second T leaves aim mode. Look speed is 2, the holder eases back near 0.07 and the
		// camera back to 0.
		Host.Keys(KeyCode.T); Host.Frame(); Host.Keys(); Host.Run(0.4f);
		Assert.Equal(2, Pl.speedLook);
		Assert.InRange(holder.localPosition.x, 0.06f, 0.08f);
		Assert.InRange(Cam.transform.localPosition.z, -0.01f, 0.01f);
	}

	[Fact]
	public void AHeadShotKillsOnceAndCountsAHeadShot()
	{
		zombie z = Zombie(20, "head");
		Host.Frame();
		// One second of fire at a head collider kills the zombie once. It is counted as a head
		// shot, a kill and a zombieDie, and the info shows "Head Shot!!".
		Fire(1);
		Assert.True(z.headshot);
		Assert.Equal(1, class_handler.headShot);
		Assert.Equal(1, G.zombieDie);
		Assert.Equal(1, class_handler.zombieKilled);
		Assert.Equal("Head Shot!!", Info.text);
	}

	[Fact]
	public void AZombieBeyondTheScanChasesOnceAngryAndIsSavedByItsLastMarkerWithoutADeath()
	{
		// The zombie has two infect markers: m1 of radius 0.7 from Zombie(), and m2 of radius 0.9
		// with hit preset to 1. After half a second it reads 2 markers and has not moved from 18.
		zombie z = Zombie(18, "m1");
		GameObject m2 = Kid(z.gameObject, "m2", typeof(SphereCollider), typeof(MeshRenderer));
		m2.GetComponent<SphereCollider>().radius = 0.9f;
		Add<infect>(m2).hit = 1;
		Host.Run(0.5f);
		Assert.Equal(2, z.infect);
		Assert.Equal(18, z.transform.position.z);
		// Two shots remove one marker and make it angry.
		Shoot(2);
		Assert.Equal(1, z.infect);
		Assert.True(z.angry);
		Host.Run(0.5f);
		// Once angry, it moves in below 17.6 within half a second.
		Assert.True(z.transform.position.z < 17.6f);
		// Shooting the last marker takes it out of zombieNum without counting a death.
		Fire(0.02f); Host.Frame();
		Assert.Equal(0, G.zombieNum);
		Assert.Equal(0, G.zombieDie);
		float at = z.transform.position.z;
		// From then on it stays where it is.
		Host.Run(1);
		Assert.Equal(at, z.transform.position.z);
		// An MK12 shot then counts the death, and zombieNum stays at 0.
		W.typeM4 = false; W.typeMK12 = true;
		Fire(0.02f); Host.Frame();
		Assert.Equal(1, G.zombieDie);
		Assert.Equal(0, G.zombieNum);
	}

	[Fact]
	public void ShotRatsBlinkAndGoLasersAreCutAndCratesBreakOnce()
	{
		GameObject r = At(Make("Rat"), 0, 3);
		Add<CharacterController>(r); Add<Animation>(r); Add<mouse>(r);
		Renderer skin = Kid(r, "objRat1", typeof(MeshRenderer)).renderer;
		Laser(5, 0);
		crate c = Crate(8);
		Host.Frame();
		// The shot rat stops its animation, and its skin blinks off and is back on within 0.2 s.
		Fire(0.02f);
		Assert.False(r.animation.enabled);
		Assert.False(skin.enabled);
		// The rat is gone within a further 2 s.
		Host.Run(0.2f);
		Assert.True(skin.enabled);
		Host.Run(2);
		Assert.False(r);
		// With the rat gone, the next shot reaches the laser at 5. Its tagged target is removed
		// and the info shows "Electro Cut".
		Fire(0.02f); Host.Run(0.6f);
		Assert.Equal(0, Count("laser"));
		Assert.Equal("Electro Cut", Info.text);
		// 0.6 s of fire hits the crate, which breaks into one set of pieces.
		Fire(0.6f);
		Assert.True(c.hit);
		Assert.Equal(1, Count("debris"));
	}

	[Fact]
	public void AZombieWeaponBlinksAndGoesAt100TakingM4s10M16s30MK12s100()
	{
		// Both axes are on the gun's line, at 20 and 25. The first is hit 10 by the M4 and then
		// blinks.
		GameObject a = At(Make("Axe", "axe"), 0, 20), b = At(Make("Axe", "axe"), 0, 25);
		foreach (GameObject g in new[] { a, b }) { Add<SphereCollider>(g); Add<MeshRenderer>(g); Add<zombieWeapon>(g); }
		Host.Frame();
		Fire(0.02f);
		Assert.False(a.renderer.enabled);
		Host.Run(0.5f);
		Assert.True(a.renderer.enabled);
		Shoot(1);
		W.typeM4 = false; W.typeM16 = true;
		// A second M4 shot and two M16 shots make 20 + 60 = 80, so the axe stays.
		Shoot(2);
		Assert.True(a);
		// A third M16 shot takes the total to 110, past 100, and the axe goes.
		Shoot(1);
		Assert.False(a);
		W.typeM16 = false; W.typeMK12 = true;
		// One MK12 shot of 100 takes the second axe.
		Shoot(1);
		Assert.Equal(0, Count("axe"));
	}

	[Fact]
	public void WhilePausedTouchesDoNothingAndThePauseButtonResumesWithActive()
	{
		zombie z = Zombie(20);
		Host.Frame();
		Host.Click(Screen.width / 2, 10); Host.Frame();
		Assert.True(G.pause);
		// While paused, a right-half fire touch and a left-half drag on finger 1 do nothing.
		Host.Touch(Host.TouchAt(800, 300, TouchPhase.Began), Host.TouchAt(100, 300, TouchPhase.Began, 1)); Host.Frame();
		Host.Touch(Host.TouchAt(200, 300, TouchPhase.Moved, 1)); Host.Frames(2);
		Assert.Equal(100, z.health);
		Assert.Equal(0, P.transform.eulerAngles.y);
		// The same top-centre button resumes. Half a second later the info reads Active.
		Host.Click(Screen.width / 2, 10); Host.Frame();
		Assert.Equal(1, Time.timeScale);
		Assert.False(G.pause);
		Host.Run(0.5f);
		Assert.Equal("Active", Info.text);
	}

	[Fact]
	public void TheFinishWaitsForTheLastZombieKeepsTheBestStarsAndNeverLowersUnlock()
	{
		// Unlock starts at 5 and stage 2 already has 5 stars.
		PlayerPrefs.SetFloat("unlock", 5);
		PlayerPrefs.SetFloat("stage2star", 5);
		GameObject f = Finish(2);
		Zombie(20, "head");
		Host.Frame();
		// Entering while the zombie lives loads nothing and leaves the message empty.
		Walk(3, 0);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal("", f.transform.Find("Msg").GetComponent<TextMesh>().text);
		Walk(-3, 0);
		// After the head shot kill, the player walks back in.
		Fire(0.02f); Host.Frame();
		Walk(3, 0);
		Assert.Equal(3, Application.loadedLevel);
		// This run scores 4 as scoreStar, but stage2star keeps the better 5 and unlock stays at 5.
		Assert.Equal(5, PlayerPrefs.GetFloat("stage2star"));
		Assert.Equal(4, PlayerPrefs.GetFloat("scoreStar"));
		Assert.Equal(5, PlayerPrefs.GetFloat("unlock"));
	}

	[Fact]
	public void BombSpawnersHaveNoLimitAndPlayTheirSoundAndDogSpawnersSitOneHigher()
	{
		spawn_bomb sb = Add<spawn_bomb>(Make("Bomber"));
		Snd(sb.gameObject);
		sb.Target = Host.Prefab("bomb", Make("Bomb", "bomb"));
		sb.Interval = 1;
		spawn s = Add<spawn>(Make("Kennel"));
		s.Target = Host.Prefab("dog", Make("Dog", "dog"));
		s.Tag = "dog";
		// After 3.5 s at one spawn a second, four bombs are counted and the bomb spawner's sound
		// plays.
		Host.Run(3.5f);
		Assert.Equal(4, Count("bomb"));
		Assert.True(sb.audio.isPlaying);
		Assert.Equal(1, Count("dog"));
		// The dog spawner has a count of one dog and its own y at 1.
		Assert.Equal(1, s.transform.position.y);
	}
}
