/*
 * Plays the intro drama's acts on the game clock and checks the typed text, the props found by
 * tag, and the level each act loads when it ends. D builds the shared drama object with its hidden
 * Loading child and its text child. Each test sets one act flag before the first frame.
 */
using UnityEngine;
using Xunit;

public class MenusIntroTests : MenusBase
{
	// The drama object with its hidden Loading child and its text child.
	drama D()
	{
		GameObject g = Make("Drama");
		C(g, "Loading", MR).renderer.enabled = false;
		C(g, "text", TM);
		return Add<drama>(g);
	}

	[Fact]
	public void Act1TypesItsLinesCountsTheYearsTintsTheEarthThenLoads8()
	{
		drama d = D();
		d.act1 = true;
		GameObject sat = Make("Sat", "satellite"), earth = C(null, "Earth", MR);
		C(sat, "year", TM);
		earth.tag = "earth";
		Host.Run(1);
		// After one second the first line is only partly typed and the satellite's year starts at
		// 2050. By 12 seconds the year has counted up to 2055 and the earth's tint red is 0.5.
		Assert.Equal("Year 2050, the sp", Txt(d.gameObject, "text"));
		Assert.Equal("A.C\n2050", Txt(sat, "year"));
		Host.Run(11);
		Assert.StartsWith("The survivors", Txt(d.gameObject, "text"));
		Assert.Equal("A.C\n2055", Txt(sat, "year"));
		Assert.Equal(0.5f, earth.renderer.material.GetColor("_TintColor").r);
		Host.Run(5);
		Assert.Equal("You're one of them...", Txt(d.gameObject, "text"));
		Assert.Equal(0, Level);
		Host.Run(5);
		Assert.Equal(8, Level);
	}

	[Fact]
	public void SkipLoads8AtOnceUnlessLoadingShows()
	{
		Renderer loading = D().transform.Find("Loading").renderer;
		// A visible Loading child blocks the skip. Once Loading is hidden, the skip shows it first
		// and the level load follows a frame later.
		loading.enabled = true;
		Right();
		Host.Frame();
		Assert.Equal(0, Level);
		loading.enabled = false;
		Right();
		Assert.True(loading.enabled);
		Host.Frame();
		Assert.Equal(8, Level);
	}

	[Fact]
	public void Act2PlaysTheRadioStartsSmokeAndSpinThenLoads2()
	{
		drama d = D();
		d.act2 = true;
		TextMesh radio = Add<TextMesh>(d.gameObject);
		ParticleEmitter smoke = Add<ParticleEmitter>(Make("Smoke", "Smoke"));
		GameObject heli = Make("Heli", "Heli");
		Host.Run(1);
		Assert.StartsWith("CAPTAIN AYDEN\nThis is", radio.text);
		// At 19.5 seconds the smoke emits and the helicopter has turned more than 20 degrees. The
		// level changes by 27 seconds.
		Host.Run(18.5f);
		Assert.True(smoke.emit);
		Assert.Contains("engine is burnt", radio.text);
		Assert.True(heli.transform.localEulerAngles.y > 20);
		Host.Run(7.5f);
		Assert.Equal(2, Level);
	}

	[Fact]
	public void Act3MovesInTurnsTheGuyTalksThenLoads5()
	{
		drama d = D();
		d.act3 = true;
		// Starting at z -4, the drama object has moved forward to between -3 and -2.9 after one
		// second.
		d.transform.position = new Vector3(0, 0, -4);
		GameObject guy = Make("Guy", "TheGuy");
		TextMesh text = Add<TextMesh>(Make("Text", "Text"));
		Host.Run(1);
		Assert.InRange(d.transform.position.z, -3, -2.9f);
		Assert.True(guy.transform.localEulerAngles.y > 1);
		Assert.StartsWith("Who is this guy", text.text);
		Host.Run(25);
		Assert.StartsWith("I must find out", text.text);
		Assert.Equal(0, Level);
		Host.Run(1.1f);
		Assert.Equal(5, Level);
	}
}
