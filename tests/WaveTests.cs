/*
 * Tests the wave loop and the screens around it through class_handler's statics and PlayerPrefs. A
 * game scene's spawner sends dogs until twenty kills load Ads. The title resets a run, speeds
 * clamp, report lines and grades follow the run, and bars and counters show saved values. Loading
 * goes through Host.SetSceneLoader, which builds the named scene's objects on each load.
 */
using UnityEngine;
using Xunit;

public class WaveTests : World
{
	/// <summary>
	/// These are static so the loader's lambda can store each new scene's objects for the test to
	/// read.
	/// </summary>
	static GameObject handler, wave;

	// The wave scene: what action, the handler and a dog's death look up; the spawner sends dogs.
	static void Scene(GameObject dog)
	{
		handler = Make("Handler");
		Add<class_handler>(handler);
		Action();
		// The player is placed 100 along z, away from the radius-5 spawn area round the origin.
		Add<AudioSource>(Make("Player", "Player")).transform.position = new Vector3(0, 0, 100);
		GameObject info = Make("Info", "info");
		Add<TextMesh>(info);
		Add<info>(info);
		Add<MeshRenderer>(Make("Dark", null, info.transform));
		spawn s = Add<spawn>(Make("Spawn"));
		// A limit of 20 at 0.1 s intervals supplies all twenty kills the wave needs.
		s.Target = dog; s.Tag = "dog"; s.Interval = 0.1f; s.Radius = 5; s.Limit = 20;
	}

	static void Action()
	{
		Add<GUIText>(Make("Count", "zombieCount"));
		GameObject a = Make("Action");
		wave = Make("wave", null, a.transform);
		Add<AudioSource>(wave);
		Add<TextMesh>(Make("no", null, wave.transform));
		Add<action>(a);
	}

	static TextMesh Text(GameObject go, string child) { return go.transform.Find(child).GetComponent<TextMesh>(); }

	[Fact]
	public void TwentyKillsLoadAdsAndTheNextWaveIsFaster()
	{
		GameObject dog = Make("Dog", "dog");
		Add<dog>(dog); Add<Animation>(dog); Add<CharacterController>(dog); Add<AudioSource>(dog);
		Host.Prefab("Dog", dog);
		// Level 2 is named Game, so StartLevel(2) runs Scene() and makes a new handler and wave.
		Host.LevelNames[2] = "Game";
		Host.SetSceneLoader((i, n) => { if (n == "Game") Scene(dog); });
		Host.StartLevel(2);
		GameObject first = handler;
		Host.Run(0.5f);
		Assert.Equal("1", Text(wave, "no").text);
		// After half a second the wave banner's x scale is about 0.2.
		Assert.Equal(0.2f, wave.transform.localScale.x, 1);
		// In wave 1 zombies move at 0.7 and dogs at 1.4.
		Assert.Equal(new[] { 0.7f, 1.4f }, new[] { class_handler.zombieSpeed, class_handler.dogSpeed });
		// Each frame every live dog is set to 0 health as if shot. The loop ends when the level
		// leaves Game, with 1000 frames as a bound.
		for (int f = 0; f < 1000 && Application.loadedLevelName == "Game"; f++)
		{
			foreach (GameObject d in GameObject.FindGameObjectsWithTag("dog"))
				if (d.GetComponent<dog>().health > 0) d.GetComponent<dog>().health = 0; // a shot
			Host.Frame();
		}
		Assert.Equal("Ads", Application.loadedLevelName);
		Assert.Equal(20, class_handler.zombieKilled);
		// Twenty kills give 200 points, which is 10 each.
		Assert.Equal(200, PlayerPrefs.GetFloat("point"));
		Host.StartLevel(2);
		Host.Run(0.5f);
		// The handler from the first load is still alive and the one the reload made is gone, so
		// one class_handler lasts across loads.
		Assert.True(first && !handler);
		Assert.Equal("2", Text(wave, "no").text);
		// Wave 2 doubles both speeds.
		Assert.Equal(new[] { 1.4f, 2.8f }, new[] { class_handler.zombieSpeed, class_handler.dogSpeed });
	}

	[Fact]
	public void TheTitleBeginsANewGame()
	{
		// A run is left with stale values and a saved zombieCount of 20.
		class_handler.wave = 2; class_handler.zombieKilled = 20; class_handler.headShot = 4;
		class_handler.bulletUsed = 21; class_handler.health = 30; class_handler.waveCount = 12;
		PlayerPrefs.SetFloat("zombieCount", 20);
		Host.LevelNames[3] = "Mission";
		Host.SetSceneLoader((i, n) => { if (n == "Mission") Action(); });
		Add<start>(Make("Title"));
		// A click anywhere on the title sets all six statics to 0.
		Click(new Rect(0, 0, Screen.width, Screen.height));
		Assert.Equal(new[] { 0f, 0, 0, 0, 0, 0 }, new[] { class_handler.wave, class_handler.zombieKilled, class_handler.headShot,
			class_handler.bulletUsed, class_handler.health, class_handler.waveCount });
		Host.Run(0.5f);
		// Mission then loads as wave 1. The counter shows 0 although 20 was saved.
		Assert.Equal(("Mission", "1", "0"), (Application.loadedLevelName, Text(wave, "no").text, GameObject.FindWithTag("zombieCount").guiText.text));
		Assert.Equal(new[] { 0.7f, 1.4f }, new[] { class_handler.zombieSpeed, class_handler.dogSpeed });
	}

	[Fact]
	public void SpeedsStopAtTheirClamps()
	{
		// At wave 11 the test expects the speeds to stop at 8 for zombies and 10 for dogs.
		class_handler.wave = 11;
		Action();
		Host.Frame();
		Assert.Equal(new[] { 8f, 10f }, new[] { class_handler.zombieSpeed, class_handler.dogSpeed });
	}

	static TextMesh Report(string flag, bool success = false)
	{
		GameObject go = Make(flag);
		TextMesh t = Add<TextMesh>(go);
		report r = Add<report>(go);
		// The object's name is also the name of a public bool field on report. Setting it by
		// reflection lets one helper cover every line, and a frame then lets report write the
		// text.
		typeof(report).GetField(flag).SetValue(r, true);
		r.success = success;
		Host.Frame();
		return t;
	}

	[Fact]
	public void ReportLinesShowTheRun()
	{
		class_handler.zombiePreviousKilled = 10; class_handler.zombieKilled = 12; class_handler.headShot = 3;
		class_handler.bulletUsed = 30; class_handler.bulletHit = 15; class_handler.health = 50;
		// Fifteen hits from thirty shots read 49%, not 50%. Wasted is 30 minus 15, and 12 kills
		// against a previous 10 read as a new record.
		foreach (var (flag, text) in new[] { ("previousKilled", "Previous killed : 10"), ("zombieKilled", "12"),
			("accuracy", "accuracy : 49%"), ("headShot", "head shot : 3"), ("bulletUsed", "bullet used : 30"),
			("bulletWasted", "bullet wasted : 15"), ("health", "health : minor"), ("status", "STATUS: New Record!!") })
			Assert.Equal(text, Report(flag).text);
	}

	[Fact]
	public void HealthStatusAndGradeLadders()
	{
		// 60 is the top of minor and 61 reads very good.
		foreach (var (h, text) in new[] { (0f, "badly wounded"), (40f, "wounded"), (60f, "minor"), (61f, "very good") })
		{
			class_handler.health = h;
			Assert.Equal("health : " + text, Report("health").text);
		}
		class_handler.zombieKilled = class_handler.zombiePreviousKilled = 5;
		// Equal kills to the previous run read "No progress".
		Assert.Equal("STATUS: No progress, try again", Report("status").text);
		class_handler.bulletUsed = 99.9f; // hits are then the accuracy in percent
		// With success false, 49 grades F and 50 grades D with green 0. With success true, 50
		// grades B- and 92 grades A+, and both show green 0.5.
		foreach (var (hit, success, grade, green) in new[] { (49f, false, "F", 0f), (50f, false, "D", 0f),
			(50f, true, "B-", 0.5f), (92f, true, "A+", 0.5f) })
		{
			class_handler.bulletHit = hit;
			TextMesh t = Report("result", success);
			Assert.Equal((grade, green), (t.text, t.color.g));
		}
	}

	[Fact]
	public void PointsBarsAndCasesFollowTheSavedValues()
	{
		foreach (var (key, v) in new[] { ("point", 250f), ("a", 30f), ("b", 20f), ("health", 5f), ("case", 3f), ("Game", 7f) })
			PlayerPrefs.SetFloat(key, v);
		class_handler.health = 50;
		TextMesh pts = Add<TextMesh>(Make("Points"));
		Add<point_handler>(pts.gameObject);
		GameObject bar = Make("Bar"), lifeBar = Make("Life");
		// The bar starts at y scale 4 and the life bar at x scale 2.
		bar.transform.localScale = new Vector3(1, 4, 1);
		class_progress p = Add<class_progress>(bar);
		p.tagId = new[] { "a", "b" }; p.max = 100;
		lifeBar.transform.localScale = new Vector3(2, 1, 1);
		Add<life>(lifeBar);
		TextMesh cases = Add<TextMesh>(Make("Case"));
		Add<caseCount>(cases.gameObject).level = "Game";
		Add<completed>(Make("Done"));
		Add<ReduceLife>(Make("Hurt"));
		Host.Frame();
		// After the first frame, points show 250 PTS and the case text shows the Game value 7.
		// case3 is then 2 and the saved health 0.
		Assert.Equal(("250 PTS", "7", 2f, 0f), (pts.text, cases.text, PlayerPrefs.GetFloat("case3"), PlayerPrefs.GetFloat("health")));
		// a plus b is 50 of the maximum 100, so the bar's y scale halves from 4 to 2 and it drops
		// by 1. Health 50 halves the life bar's x scale from 2 to 1 and moves it left by 0.5.
		Assert.Equal((2f, -1f, 1f, -0.5f), (bar.transform.localScale.y, bar.transform.localPosition.y, lifeBar.transform.localScale.x, lifeBar.transform.localPosition.x));
		// Values past the maximum: a 300 gives a sum of 320 and health 150.
		PlayerPrefs.SetFloat("point", 300); PlayerPrefs.SetFloat("a", 300);
		class_handler.health = 150;
		Host.Run(1);
		// Both bars are then full: the bar at y scale 4 and position 0, and the life bar at x
		// scale 2 and position 0.
		Assert.Equal(("300 PTS", 4f, 0f, 2f, 0f), (pts.text, bar.transform.localScale.y, bar.transform.localPosition.y, lifeBar.transform.localScale.x, lifeBar.transform.localPosition.x));
	}
}
