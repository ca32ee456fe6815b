/*
 * Runs each scenery and effect behaviour on the game clock and checks the rotations, texture
 * offsets, positions, visibility and text it leaves behind. Put makes an object named after the
 * component at a given spot. Near compares vectors within a tolerance and reports the actual
 * value. Turned checks a rotation by what it does to a fixed vector. Each test builds only the
 * tagged objects its behaviours look up, such as Player or MainCamera.
 */
using UnityEngine;
using Xunit;

// Scenery and effects: spinners, scrolling textures, the breathing camera, marks, followers,
// timed removals, the fade-in overlay, the background toggle, and the stage's flash, laser,
// culling, tips and info messages.
public class SceneryTests : World
{
	static T Put<T>(Vector3 at, Transform parent = null) where T : Component
	{
		GameObject g = Make(typeof(T).Name, null, parent);
		g.transform.position = at;
		return Add<T>(g);
	}

	static void Near(Vector3 e, Vector3 a, float d = 0.05f) { Assert.True((e - a).magnitude < d, a.x + " " + a.y + " " + a.z); }

	// Compares a turn through a vector that every axis moves.
	static void Turned(float x, float y, float z, Component c)
	{
		Vector3 v = new Vector3(1, 2, 3);
		Near(Quaternion.Euler(x, y, z) * v, c.transform.rotation * v);
	}

	[Fact]
	public void SpinnersTurnAtTheirRates()
	{
		ObjectSpin o = Put<ObjectSpin>(Vector3.zero);
		o.DegreesY = 90;
		// The starting 30-degree tilt does not stay: after one second the rotation is a plain
		// 90-degree turn about Y.
		o.transform.rotation = Quaternion.Euler(30, 0, 0);
		Rotate r = Put<Rotate>(Vector3.zero);
		r.speed = 30;
		RotateLoading loading = Put<RotateLoading>(Vector3.zero);
		fan up = Put<fan>(Vector3.zero), down = Put<fan>(Vector3.zero), side = Put<fan>(Vector3.zero);
		down.reverse = true;
		side.left = side.reverse = true;
		light sweep = Put<light>(Vector3.zero);
		test t = Put<test>(Vector3.zero);
		Host.Run(1);
		Turned(0, 90, 0, o); Turned(0, 30, 0, r); Turned(0, 0, -200, loading);
		Turned(0, 50, 0, up); Turned(0, -50, 0, down); Turned(0, 0, 50, side);
		Turned(0, 50, 0, sweep); Turned(0, 10, 0, t);
		// The light sweep goes out to 50 degrees by one second, back to 27 at 1.5 s, and to 0 by
		// 2.04 s.
		Host.Run(0.5f);
		Turned(0, 27, 0, sweep);
		Host.Run(0.54f);
		Turned(0, 0, 0, sweep);
	}

	[Fact]
	public void TexturesScrollAndTheCameraBreathes()
	{
		screen v = Put<screen>(Vector3.zero), h = Put<screen>(Vector3.zero);
		h.hv = true;
		moveOffset m = Put<moveOffset>(Vector3.zero);
		foreach (Component c in new Component[] { v, h, m }) Add<MeshRenderer>(c.gameObject);
		camera cam = Put<camera>(new Vector3(1, 2, 3));
		Host.Run(0.5f);
		// After 0.5 s the moveOffset texture has moved half a unit on both axes. By 1.02 s its x
		// has wrapped back under 0.1, while the screens reach a full unit on their own axis.
		Near(new Vector2(0.5f, 0.5f), m.renderer.material.GetTextureOffset("_MainTex"), 0.01f);
		Host.Run(0.52f);
		Near(new Vector2(0, 1), v.renderer.material.GetTextureOffset("_MainTex"), 0.03f);
		Near(new Vector2(1, 0), h.renderer.material.GetTextureOffset("_MainTex"), 0.03f);
		Assert.True(m.renderer.material.GetTextureOffset("_MainTex").x < 0.1f);
		Host.Run(0.56f);
		// The camera swings 0.01 either side of its start on x and y, with z fixed: above it at
		// 1.58 s and below it 3.14 s later.
		Near(new Vector3(1.01f, 2.01f, 3), cam.transform.localPosition, 0.0005f);
		Host.Run(3.14f);
		Near(new Vector3(0.99f, 1.99f, 3), cam.transform.localPosition, 0.0005f);
	}

	[Fact]
	public void MarksLieFlatFacingThePlayerAndFollowersCopyTheirParent()
	{
		Make("Player", "Player").transform.position = new Vector3(10, 0, 0);
		mark m = Put<mark>(Vector3.zero);
		MeshRenderer parent = Put<MeshRenderer>(Vector3.zero);
		parent.enabled = false;
		follow f = Put<follow>(Vector3.zero, parent.transform);
		Add<MeshRenderer>(f.gameObject);
		ParticleSystem p = Put<ParticleSystem>(Vector3.zero);
		p.startSize = 2;
		Add<particle_size>(p.gameObject);
		Host.Frames(3);
		// With the player on +x, the mark's forward points down and its up points toward the
		// player.
		Near(Vector3.down, m.transform.rotation * Vector3.forward);
		Near(Vector3.right, m.transform.rotation * Vector3.up);
		// The follower copies its parent's enabled state, and particle_size turns a start size of
		// 2 into 6.
		Assert.False(f.renderer.enabled);
		parent.enabled = true;
		Host.Frame();
		Assert.True(f.renderer.enabled);
		Assert.Equal(6, p.startSize);
	}

	[Fact]
	public void ObjectsGoWhenTheirTimeSoundOrKeyEndsAndDetachKeepsItsPlace()
	{
		DeadTime dead = Put<DeadTime>(Vector3.zero);
		dead.deadTime = 1;
		AudioSource s = Put<AudioSource>(Vector3.zero);
		s.clip = new AudioClip(0.5f);
		Add<soundshoot>(s.gameObject);
		destroy owned = Put<destroy>(Vector3.zero);
		owned.id = "owned";
		Transform gun = Make("Gun").transform;
		gun.position = new Vector3(5, 0, 0);
		detach d = Put<detach>(new Vector3(6, 0, 0), gun);
		// By 0.4 s the detached child has no parent but keeps its world position at x 6.
		Host.Run(0.4f);
		Assert.Null(d.transform.parent);
		Near(new Vector3(6, 0, 0), d.transform.position);
		Assert.True(dead.gameObject && s.gameObject && owned.gameObject);
		// Setting the owned key removes the destroy object. By 0.76 s the sound object is gone
		// after its 0.5 s clip, while the dead-time object lasts until somewhere between 0.76 and
		// 1.06 s.
		PlayerPrefs.SetFloat("owned", 1);
		Host.Run(0.36f);
		Assert.False(s.gameObject || owned.gameObject);
		Assert.True(dead.gameObject);
		Host.Run(0.3f);
		Assert.False(dead.gameObject);
	}

	[Fact]
	public void OverlayFadesInWhilePausedAndTheBackgroundToggles()
	{
		Camera c = Add<Camera>(Make("Camera", "MainCamera"));
		c.transform.position = new Vector3(0, 0, -10);
		camera_control control = Add<camera_control>(c.gameObject);
		ScreenOverlay overlay = control.overlay = Add<ScreenOverlay>(c.gameObject);
		VisibleBG toggle = Put<VisibleBG>(Vector3.zero);
		Add<BoxCollider>(toggle.gameObject);
		toggle.BG = Make("BG");
		// Twenty frames in, the overlay has faded to about -2 and time is paused.
		Host.Frames(20);
		Assert.Equal(0, Time.timeScale);
		Assert.InRange(overlay.intensity, -2.1f, -1.9f);
		// A click on the toggle's collider hides BG. A second click brings it back, and 25 frames
		// later time runs again and both the camera control and the overlay are destroyed.
		Host.Click(512, 384);
		Host.Frame();
		Assert.False(toggle.BG.activeInHierarchy);
		Host.Click(512, 384);
		Host.Frames(25);
		Assert.True(toggle.BG.activeInHierarchy);
		Assert.Equal(1, Time.timeScale);
		Assert.False(control || overlay);
	}

	[Fact]
	public void StopCamClicksStopAndRestartTheCameraAnimation()
	{
		Camera c = Add<Camera>(Make("Camera", "MainCamera"));
		c.transform.position = new Vector3(0, 0, -10);
		Animation anim = Add<Animation>(c.gameObject);
		anim.CrossFade("fly");
		StopCAM stop = Put<StopCAM>(Vector3.zero);
		Add<BoxCollider>(stop.gameObject);
		stop.camAnim = anim;
		// The first tap stops the animation at its current time and clears myCheck; the second tap
		// restarts it.
		Tap(Vector3.zero);
		float t = anim["fly"].time;
		Host.Run(1);
		Assert.Equal((false, t), (stop.myCheck, anim["fly"].time));
		Tap(Vector3.zero);
		Host.Run(1);
		Assert.True(stop.myCheck && anim["fly"].time > t);
	}

	[Fact]
	public void FlashFadesAndTheLaserPatrolsBetweenItsPositions()
	{
		flash f = Put<flash>(Vector3.zero);
		Add<MeshRenderer>(f.gameObject);
		Transform post = Make("Post").transform;
		Make("position1", null, post).transform.position = new Vector3(-5, 0, 0);
		Make("position2", null, post).transform.position = new Vector3(5, 0, 0);
		laser l = Put<laser>(Vector3.zero, post);
		Make("Sphere1", null, l.transform); Make("Sphere2", null, l.transform);
		l.moving = true; l.speed = 5;
		Host.Frame();
		// After a flash, the tint alpha is near 0.5 at 0.1 s and at or below 0 by 0.6 s.
		f.SendMessage("OnFlash");
		Host.Run(0.1f);
		Assert.InRange(f.renderer.material.GetColor("_TintColor").a, 0.45f, 0.55f);
		Host.Run(0.5f);
		Assert.True(f.renderer.material.GetColor("_TintColor").a <= 0);
		// The laser starts at 0 and heads toward position2 at x 5, then comes back toward the
		// middle. Its line renderer has two points.
		Assert.InRange(l.transform.position.x, 2.5f, 3.5f);
		Assert.Equal(2, l.GetComponent<LineRenderer>().positions.Length);
		Host.Run(1);
		Assert.InRange(l.transform.position.x, -1, 1);
	}

	[Fact]
	public void CullingShowsNearObjectsInViewAndTipsAndInfoMessagesChange()
	{
		Add<Camera>(Make("Camera", "MainCamera"));
		GameObject player = Make("Player", "Player");
		Transform group = Make("Group").transform;
		GameObject near = Put<MeshRenderer>(new Vector3(0, 0, 10), group).gameObject;
		GameObject far = Put<MeshRenderer>(new Vector3(0, 0, 50), group).gameObject;
		GameObject behind = Put<MeshRenderer>(new Vector3(0, 0, -10), group).gameObject;
		Add<culling>(group.gameObject);
		TextMesh tip = Put<TextMesh>(Vector3.zero);
		Add<tips>(tip.gameObject);
		TextMesh text = Put<TextMesh>(Vector3.zero);
		MeshRenderer dark = Put<MeshRenderer>(Vector3.zero, text.transform);
		dark.name = "Dark";
		Add<info>(text.gameObject);
		Host.Frame();
		// Only the object in front and within range is active. Moving the player to z 40 swaps
		// near for far.
		Assert.True(near.activeInHierarchy && !far.activeInHierarchy && !behind.activeInHierarchy);
		player.transform.position = new Vector3(0, 0, 40);
		text.SendMessage("show", "Run");
		// show types its message a letter at a time: two letters after 0.06 s, and the whole word
		// by 0.66 s with the dark child at about 0.3 alpha. Three seconds later the text is
		// cleared and the dark child has faded.
		Host.Run(0.06f);
		Assert.Equal("Ru", text.text);
		Assert.True(far.activeInHierarchy && !near.activeInHierarchy);
		Host.Run(0.6f);
		Assert.Equal("Run", text.text);
		Assert.InRange(dark.material.color.a, 0.29f, 0.32f);
		Host.Run(3);
		Assert.Equal("", text.text);
		Assert.True(dark.material.color.a < 0.1f);
		Host.Run(1.5f);
		string first = tip.text;
		Assert.StartsWith("Tips : ", first);
		// The tip changes to another one within five seconds.
		Host.Run(5);
		Assert.StartsWith("Tips : ", tip.text);
		Assert.NotEqual(first, tip.text);
	}
}
