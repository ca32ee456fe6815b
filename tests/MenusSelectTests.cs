/*
 * Checks the stage select screen: a scrolling film of stage buttons, each showing its stars and
 * lock state, plus the tab with its blinking arrow. Layout builds three stages under the film,
 * each 3 units apart. Drag sends a touch that begins at one x and then moves or ends at another,
 * running a frame after each, so the film follows the finger.
 */
using UnityEngine;
using Xunit;

public class MenusSelectTests : MenusBase
{
	film Film;
	GameObject[] S = new GameObject[3];

	// The film with three stage buttons, 3 units apart, each with five stars.
	void Layout()
	{
		Scene();
		Add<select>(Cam);
		GameObject f = C(null, "Film", AS);
		Film = Add<film>(f);
		Film.texClose = new Texture();
		for (int i = 0; i < 3; i++)
		{
			S[i] = C(f, "Stage", MR);
			S[i].transform.position = new Vector3(3 * i - 3, 0, 0);
			for (int k = 1; k <= 5; k++) C(S[i], "Star" + k, MR);
			stage s = Add<stage>(S[i]);
			s.ns = i + 1;
			s.starON = On;
		}
	}

	void Drag(float from, float to, TouchPhase end = TouchPhase.Moved)
	{
		Host.Touch(Host.TouchAt(from, 300, TouchPhase.Began));
		Host.Frame();
		Host.Touch(Host.TouchAt(to, 300, end));
		Host.Frame();
	}

	[Fact]
	public void AnOpenStageSavesItsNumberAndLoads5ALockedOneOnlySounds()
	{
		PlayerPrefs.SetFloat("unlock", 1);
		PlayerPrefs.SetFloat("stage2star", 3);
		Layout();
		Host.Frame();
		// With unlock at 1, stage 3 shows the film's closed texture. Stage 2 keeps no texture and
		// lights its three saved stars.
		Assert.Same(Film.texClose, S[2].renderer.material.mainTexture);
		Assert.Null(S[1].renderer.material.mainTexture);
		for (int k = 1; k <= 5; k++) Assert.Equal(k <= 3, S[1].transform.Find("Star" + k).renderer.material.mainTexture == On);
		Tap(S[2]);
		Host.Run(1.1f);
		Assert.True(Film.audio.isPlaying);
		Assert.Equal(0, Level);
		Tap(S[1]);
		Assert.True(Load.renderer.enabled);
		Host.Run(1);
		Assert.Equal(5, Level);
		Assert.Equal(2, F("stage"));
	}

	[Fact]
	public void ADragMovesTheFilmWithinItsBoundsAndOnlyAShortOneLetsStagesAnswer()
	{
		Layout();
		Host.Frame();
		// A long drag either way clamps the film, at x -7.6 on the left and 0.5 on the right.
		Drag(500, -500);
		Assert.Equal(-7.6f, Film.transform.position.x);
		Drag(500, 2000);
		Assert.Equal(0.5f, Film.transform.position.x);
		// From 0.5, a 50-pixel drag back brings the film to 0, so 100 pixels move it one unit. The
		// two 100-pixel drags below add up to -2.
		Drag(500, 450);
		Assert.Equal(0, Film.transform.position.x, 4);
		Time.timeScale = 0.5f; // frames come faster than physics steps: a step every other frame
		Drag(700, 600);
		Drag(700, 600);
		Assert.Equal(-2, Film.transform.position.x, 4);
		Time.timeScale = 1;
		// After long drags, a tap on a stage does nothing. A short ended drag of 5 pixels lets the
		// next tap load 5.
		Tap(S[0]);
		Host.Run(1.1f);
		Assert.Equal(0, Level);
		Drag(500, 505, TouchPhase.Ended);
		Tap(S[0]);
		Host.Run(1);
		Assert.Equal(5, Level);
	}

	[Fact]
	public void TheTabOpensAndClosesWithItsBlinkingArrowAndMainLoads1()
	{
		Scene();
		Add<select>(Cam);
		GameObject arrow = C(null, "Arrow", MR, AS);
		arrow.tag = "arrow";
		arrow.renderer.enabled = false;
		arrow.transform.position = new Vector3(3, -2, 0);
		tab t = Add<tab>(Make("Tab"));
		t.texArrowUp = new Texture();
		t.texArrowDown = new Texture();
		t.transform.localPosition = new Vector3(0, -2, 0);
		// The arrow blinks: it is shown at 0.15 s and hidden again by 0.25 s.
		Host.Run(0.15f);
		Assert.True(arrow.renderer.enabled);
		Host.Run(0.1f);
		Assert.False(arrow.renderer.enabled);
		Tap(arrow);
		Host.Run(0.3f);
		// Opening raises the tab from -2 to 8 and swaps the arrow to its up texture with a sound.
		// The second tap reverses both.
		Assert.Equal(8, t.transform.localPosition.y);
		Assert.Same(t.texArrowUp, arrow.renderer.material.mainTexture);
		Assert.True(arrow.audio.isPlaying);
		Tap(arrow);
		Host.Run(0.3f);
		Assert.Equal(-2, t.transform.localPosition.y);
		Assert.Same(t.texArrowDown, arrow.renderer.material.mainTexture);
		Left();
		Assert.True(Load.renderer.enabled);
		Host.Run(1);
		Assert.Equal(1, Level);
	}
}
