using System;
using System.IO;
using UnityEngine;
using Xunit;

// The UI kit: class_button, class_texture, class_tween, class_manage_data, class_platform_control, class_font.
public class KitTests : World
{
	/// <summary>
	/// Null at the start of each test, since xUnit makes a new instance per test, and set by the
	/// first Button call.
	/// </summary>
	Camera cam;

	// An orthographic camera 10 units high (half width 5 x 4/3), and a button on it.
	class_button Button(Vector3 at, Transform parent = null)
	{
		// At z = -10 with identity rotation the camera faces +z, so buttons at z = 0 lie in front
		// of it and a tap's ray from it can reach them.
		if (!cam) { cam = Add<Camera>(Make("Camera", "MainCamera")); cam.orthographic = true; cam.transform.position = new Vector3(0, 0, -10); }
		class_button b = Add<class_button>(Make("Button", null, parent));
		b.transform.position = at;
		return b;
	}

	/// <summary>
	/// Captures everything written to Console while a runs, which is how the stubbed
	/// Application.OpenURL is observed. The finally restores the previous writer even if a throws,
	/// so later output still reaches the console.
	/// </summary>
	static string Out(Action a)
	{
		TextWriter was = Console.Out, w = new StringWriter();
		Console.SetOut(w);
		try { a(); } finally { Console.SetOut(was); }
		return w.ToString();
	}

	/// <summary>
	/// A tolerance of ±0.01 absorbs float error from eased tweens and transform math: Near(1,
	/// 1.005f) passes and Near(1, 1.02f) fails.
	/// </summary>
	static void Near(float e, float a) { Assert.InRange(a, e - 0.01f, e + 0.01f); }

	/// <summary>
	/// The GUITexture, already holding a texture, is attached before class_texture, so it exists by
	/// the time the script first runs.
	/// </summary>
	static class_texture Tex(string name)
	{
		GameObject g = Make(name);
		Add<GUITexture>(g).texture = new Texture();
		return Add<class_texture>(g);
	}

	[Fact]
	public void ButtonPaysSavesShowsAndLoadsOnceItsSoundEnds()
	{
		// During the first second the Data object clears menu back to 0 and seeds points with 100.
		// The tap then sets menu to 2 and pays 30, leaving the 70 checked at the end.
		PlayerPrefs.SetFloat("menu", 5);
		class_manage_data d = Add<class_manage_data>(Make("Data"));
		d.clearKey = new[] { "menu" }; d.setKey = new[] { "points" }; d.setKeyId = new[] { 100f };
		class_tween panel = Add<class_tween>(Make("Panel"));
		class_button b = Button(Vector3.zero);
		b.onClickPassingTag = "points"; b.onClickPassingValue = 30; b.onClickTag = "menu"; b.onClickTagId = 2; b.onClickLoad = "Game";
		b.objectTweenEnable = new[] { panel };
		AudioSource s = Add<AudioSource>(b.gameObject);
		s.clip = new AudioClip(0.5f); s.playOnAwake = false;
		Host.Run(1);
		Assert.Equal(0, PlayerPrefs.GetFloat("menu"));
		Assert.Equal(0, panel.transform.localScale.x);
		Tap(Vector3.zero);
		Assert.Equal(2, PlayerPrefs.GetFloat("menu"));
		Assert.True(s.isPlaying);
		// The clip lasts 0.5 s. At 0.4 s after the tap the panel has started growing but no level
		// is loaded; by 0.7 s the sound has ended and Game is loaded.
		Host.Run(0.4f);
		Assert.True(panel.transform.localScale.x > 0);
		Assert.Equal("", Application.loadedLevelName);
		Host.Run(0.3f);
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Equal(70, PlayerPrefs.GetFloat("points"));
	}

	[Fact]
	public void ButtonWithoutPointsSaysSoAndLoadsNothingWhileLinksAndRankingStillWork()
	{
		// With only 10 points against a price of 30, the tap may change only the text: menu stays
		// 0, points stays 10, and no level loads.
		PlayerPrefs.SetFloat("points", 10);
		class_button b = Button(Vector3.zero), rank = Button(new Vector3(3, 0, 0));
		b.onClickPassingTag = "points"; b.onClickPassingValue = 30; b.onClickTag = "menu"; b.onClickLoad = "Game";
		b.onClickPassingText = Add<TextMesh>(Make("Text"));
		rank.onClickURL = "example.com"; rank.onClickFB = "42"; rank.gameCenter = true;
		Host.Frame();
		Tap(Vector3.zero);
		Host.Run(1);
		Assert.Equal("not enough points", b.onClickPassingText.text);
		Assert.False(PlayerPrefs.GetFloat("menu") != 0 || PlayerPrefs.GetFloat("points") != 10 || Application.loadedLevelName != "");
		string o = Out(() => Tap(new Vector3(3, 0, 0)));
		Assert.Contains("OpenURL http://example.com", o);
		Assert.Contains("OpenURL fb://profile/42", o);
		Assert.Equal("Ranking", Application.loadedLevelName);
	}

	/// <summary>
	/// Makes a button configured by set and lets one frame pass before tapping it. It then waits
	/// 0.2 s, which is enough for a button without sound to load, and returns the loaded level's
	/// name.
	/// </summary>
	string Load(Action<class_button> set)
	{
		set(Button(Vector3.zero));
		Host.Frame();
		Tap(Vector3.zero);
		Host.Run(0.2f);
		return Application.loadedLevelName;
	}

	[Fact]
	public void SoundlessButtonsLoadTheSavedLevelNumberOrName()
	{
		// A saved stage of 1 maps to Game and 3 to Game2, and onClickLoadTag reads the name from a
		// saved string instead. The second case also pays 30 of 50 points, leaving 20.
		PlayerPrefs.SetFloat("stage", 1);
		Assert.Equal("Game", Load(b => b.onClickLoadLvl = "stage"));
		PlayerPrefs.SetFloat("stage", 3);
		PlayerPrefs.SetFloat("points", 50);
		Assert.Equal("Game2", Load(b => { b.onClickLoadLvl = "stage"; b.onClickPassingTag = "points"; b.onClickPassingValue = 30; }));
		Assert.Equal(20, PlayerPrefs.GetFloat("points"));
		PlayerPrefs.SetString("next", "Shop");
		Assert.Equal("Shop", Load(b => b.onClickLoadTag = "next"));
	}

	[Fact]
	public void ButtonSendsItsMessageSavesKeysAndSwitchesTweensAndItselfOff()
	{
		// hidden and own start enabled, so after the first second both are at full scale. The tap
		// must shrink both to 0 while the Show message grows shown to 1.
		class_tween shown = Add<class_tween>(Make("Shown")), hidden = Add<class_tween>(Make("Hidden"));
		hidden.enable = true;
		class_button b = Button(Vector3.zero);
		class_tween own = Add<class_tween>(b.gameObject);
		own.enable = true;
		b.onClickMessage = "Show"; b.onClickMessageOjbect = shown.gameObject; b.objectTweenDisable = new[] { hidden };
		b.onClickTag4 = "k"; b.onClickTagId4 = 4; b.onClickTagStr = "name"; b.onClickTagStrId = "Bob";
		Host.Run(1);
		Tap(Vector3.zero);
		Host.Run(1);
		Near(1, shown.transform.localScale.x);
		Assert.Equal(0, hidden.transform.localScale.x);
		Assert.Equal(0, own.transform.localScale.x);
		Assert.Equal(4, PlayerPrefs.GetFloat("k"));
		Assert.Equal("Bob", PlayerPrefs.GetString("name"));
	}

	[Fact]
	public void ButtonsSnapToScreenEdgesPlusOffsetsUnderAMovedScaledParent()
	{
		// The first button only creates the camera. With half width w ≈ 6.67 and half height 5,
		// the expected local positions are the screen edges moved inward by 1. The left-bottom
		// button sits at (1 - w, -4) and the right-top one at (w - 1, 4).
		Button(Vector3.zero);
		GameObject p = Make("Panel");
		p.transform.position = new Vector3(3, 1, 0);
		p.transform.localScale = Vector3.one * 2;
		class_button l = Button(Vector3.zero, p.transform), r = Button(Vector3.zero, p.transform);
		l.positionLeft = l.positionBottom = true; l.offset = new Vector2(0.5f, 0.5f);
		r.positionRight = r.positionTop = true; r.offset = new Vector2(-0.5f, -0.5f);
		class_button o = Button(Vector3.zero, p.transform);
		o.offset = new Vector2(0.5f, 0.5f);
		float w = 5 * 4 / 3f;
		// Two passes check that the positions hold steady instead of drifting further on each
		// update.
		for (int i = 0; i < 2; i++)
		{
			Host.Run(1.5f);
			Near(1 - w, l.transform.localPosition.x); Near(-4, l.transform.localPosition.y);
			Near(w - 1, r.transform.localPosition.x); Near(4, r.transform.localPosition.y);
			Near(-1, o.transform.localPosition.x); Near(0, o.transform.localPosition.y);
		}
	}

	[Fact]
	public void ButtonWearsTheTextureOfItsSavedTag()
	{
		// The saved value of skin picks the texture: 1 shows one at the first frame, and setting 2
		// swaps in two within a second, so the button keeps reading the tag.
		Texture one = new Texture(), two = new Texture();
		class_button b = Button(Vector3.zero);
		MeshRenderer m = Add<MeshRenderer>(b.gameObject);
		b.textureTag = new[] { "skin", "skin" }; b.textureId = new[] { 1f, 2f }; b.textureImage = new[] { one, two };
		PlayerPrefs.SetFloat("skin", 1);
		Host.Frame();
		Assert.Same(one, m.material.mainTexture);
		PlayerPrefs.SetFloat("skin", 2);
		Host.Run(1);
		Assert.Same(two, m.material.mainTexture);
	}

	[Fact]
	public void TextureSlidesInWhileItsTagMatchesAndOutWhenNot()
	{
		// other keeps itself only while scene = 1, which is never saved here, and it is gone
		// within 0.5 s.
		PlayerPrefs.SetFloat("page", 1);
		class_texture t = Tex("Board"), other = Tex("OtherScene");
		t.animateTop = true; t.texture = new[] { new Texture() }; t.strictTag = new[] { "page" }; t.strictId = new[] { 1f };
		other.dontDestroyTag = "scene"; other.dontDestroyId = 1;
		Host.Run(0.5f);
		Assert.False(other.gameObject);
		Assert.Same(t.texture[0], t.guiTexture.texture);
		// 50% of 1024 wide, square, centred: GUI rect (256, 128, 512, 512), inset y from the top.
		Assert.Equal(new Rect(256, -640, 512, 512), t.guiTexture.pixelInset);
		// With page at 2 the texture slides away until its inset y reaches 0 or more; back at 1 it
		// returns to -640 within 2.5 s.
		PlayerPrefs.SetFloat("page", 2);
		Host.Run(3);
		Assert.True(t.guiTexture.pixelInset.y >= 0);
		PlayerPrefs.SetFloat("page", 1);
		Host.Run(2.5f);
		Near(-640, t.guiTexture.pixelInset.y);
	}

	[Fact]
	public void TextureClicksSaveSendPauseBrowseUnpauseAndLoad()
	{
		// The two click rects are the left and right halves of the 512-high band that starts 128
		// pixels down, where alignLeft and alignRight put the textures.
		class_tween shown = Add<class_tween>(Make("Panel")), hud = Add<class_tween>(Make("Hud", "Hud"));
		hud.enable = true;
		class_texture l = Tex("L"), r = Tex("R");
		l.alignLeft = true; l.clickActivate = "left"; l.clickPause = true; l.clickSaveTag = "k"; l.clickSaveId = 4;
		l.clickSaveStrTag = "s"; l.clickSaveStrId = "v"; l.clickMessage = "Show"; l.clickMessageTarget = shown.gameObject;
		l.clickMessageStrTarget = "Hud"; l.clickMessageStrCall = "Hide"; l.clickBrowse = "http://x.org";
		r.alignRight = true; r.clickActivate = "right"; r.clickUnPause = true; r.clickLevel = 3;
		Host.Frame();
		Assert.Contains("OpenURL http://x.org", Out(() => Click(new Rect(0, 128, 512, 512))));
		Assert.Equal(0, Time.timeScale);
		Assert.True(PlayerPrefs.GetFloat("k") == 4 && PlayerPrefs.GetString("s") == "v" && shown.enable && !hud.enable);
		Click(new Rect(512, 128, 512, 512));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void TweenZoomsAndSpinsInThenZoomsOutWhenItsLifeRunsOut()
	{
		// With a life of 2 and enterRotate, at 0.3 s the tween is part grown and turned. By 0.8 s
		// it is full size and upright, and by 2.2 s its life has run out and it is zoomed to 0.
		// Show then restarts the entry.
		class_tween t = Add<class_tween>(Make("Tween"));
		t.enable = true; t.life = 2; t.enterRotate = true;
		Host.Run(0.3f);
		Assert.InRange(t.transform.localScale.x, 0.3f, 0.9f);
		Assert.InRange(t.transform.eulerAngles.z, 90, 300);
		Host.Run(0.5f);
		Near(1, t.transform.localScale.x);
		Near(1, (t.transform.rotation * Vector3.up).y);
		Host.Run(1.4f);
		Assert.Equal(0, t.transform.localScale.x);
		t.Show();
		Host.Run(0.3f);
		Assert.InRange(t.transform.localScale.x, 0.3f, 0.9f);
	}

	[Fact]
	public void RepeatedExitZoomOutPulsesFromItsOwnScale()
	{
		// Starting from scale 0.5 with repeat and a life of 1, the longest run of shrinking frames
		// must exceed 2, so the exit is an animated zoom rather than a jump to 0.
		class_tween p = Add<class_tween>(Make("Pulse"));
		p.transform.localScale = Vector3.one * 0.5f;
		p.enable = p.repeat = true; p.life = 1;
		int fall = 0, most = 0;
		float was = 0;
		for (int i = 0; i < 50; i++)
		{
			Host.Frame();
			fall = p.transform.localScale.x < was ? fall + 1 : 0;
			most = Math.Max(most, fall);
			was = p.transform.localScale.x;
		}
		Assert.True(most > 2);
	}

	[Fact]
	public void TweenWaitsForItsTagHidesOrBouncesBackOnExit()
	{
		// open is 1, so on grows while off, waiting for 2, stays at 0. bounce overshoots past 1 on
		// entry, then returns to 1 instead of hiding and sets life to -1. Setting life to 0
		// replays the bounce (1.05 to 1.15 after 0.3 s), which again ends at -1.
		PlayerPrefs.SetFloat("open", 1);
		class_tween on = Add<class_tween>(Make("On")), off = Add<class_tween>(Make("Off"));
		class_tween hide = Add<class_tween>(Make("Hide")), bounce = Add<class_tween>(Make("Bounce"));
		on.enableOnTag = off.enableOnTag = new[] { "open" };
		on.enableOnTagId = new[] { 1f }; off.enableOnTagId = new[] { 2f };
		hide.enable = bounce.enable = true;
		hide.life = bounce.life = 1;
		hide.exitZoomOut = bounce.exitZoomOut = false;
		hide.exitHide = bounce.exitZoomIn = true;
		Host.Run(0.3f);
		Assert.True(bounce.transform.localScale.x > 1);
		Host.Run(2);
		Near(1, on.transform.localScale.x);
		Assert.Equal(0, off.transform.localScale.x);
		Assert.Equal(0, hide.transform.localScale.x);
		Near(1, bounce.transform.localScale.x);
		Assert.Equal(-1, bounce.life);
		bounce.life = 0;
		Host.Run(0.3f);
		Assert.InRange(bounce.transform.localScale.x, 1.05f, 1.15f);
		Host.Run(1);
		Near(1, bounce.transform.localScale.x);
		Assert.Equal(-1, bounce.life);
	}

	[Fact]
	public void PlatformObjectsGoAndFontsFollowTheScreen()
	{
		// On Android the unconfigured control is destroyed while the one set to removeiOS stays. f
		// starts with its GUIText disabled and ends enabled, while deep, one level further down,
		// ends disabled.
		Host.Platform(RuntimePlatform.Android);
		class_platform_control android = Add<class_platform_control>(Make("Ad")), ios = Add<class_platform_control>(Make("Store"));
		ios.removeAndroid = false; ios.removeiOS = true;
		GameObject root = Make("Root");
		class_font f = Add<class_font>(Make("Font", null, root.transform)), deep = Add<class_font>(Make("Deep", null, Make("Box", null, root.transform).transform));
		Add<GUIText>(f.gameObject).enabled = false;
		Add<GUIText>(deep.gameObject);
		f.hideAndUnhide = deep.hideAndUnhide = true;
		Host.Frame();
		Assert.False(android.gameObject);
		Assert.True(ios.gameObject);
		Assert.Equal(179, f.guiText.fontSize);
		Assert.True(f.guiText.enabled);
		Assert.False(deep.guiText.enabled);
		// The font size follows the screen, going from 179 at 1024 × 768 to 128 at 800 × 480. On
		// iPhone a new control set to removeiOS is destroyed.
		Screen.width = 800; Screen.height = 480;
		Host.Platform(RuntimePlatform.IPhonePlayer);
		ios = Add<class_platform_control>(Make("Store2"));
		ios.removeAndroid = false; ios.removeiOS = true;
		Host.Frame();
		Assert.Equal(128, f.guiText.fontSize);
		Assert.False(ios.gameObject);
	}

	[Fact]
	public void StartScreenLoadsTheMissionOnAnyClick()
	{
		// A click anywhere, here a 10-pixel rect near the bottom-right corner, loads Mission.
		Add<start>(Make("Start"));
		Host.Frame();
		Click(new Rect(900, 700, 10, 10));
		Assert.Equal("Mission", Application.loadedLevelName);
	}
}
