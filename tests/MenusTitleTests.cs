/*
 * Checks the title screen: the blinking start art, the start button that resets the run, the sound
 * toggle that persists across level loads, and the link buttons. Opened URLs end up in console
 * output, so the second test captures the console and restores it before asserting.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenusTitleTests : MenusBase
{
	main Title() { Scene(); return Add<main>(Make("Title")); }

	[Fact]
	public void StartArtBlinksAndStartSavesANewRunAndLoads7()
	{
		PlayerPrefs.SetFloat("Player_Type", 2);
		main m = Title();
		// blink is private, so the test reads it by reflection. It flips every 0.3 s.
		FieldInfo blink = typeof(main).GetField("blink", BindingFlags.NonPublic | BindingFlags.Instance);
		Host.Run(0.3f);
		Assert.True((bool)blink.GetValue(m));
		Host.Run(0.3f);
		Assert.False((bool)blink.GetValue(m));
		Btn(512, 688);
		Assert.True(Load.renderer.enabled && AudioListener.pause);
		Assert.Equal(0, F("Player_Type"));
		Assert.Equal(3, F("Player_Life"));
		Host.Run(0.1f);
		Assert.Equal(7, Level);
		Assert.Equal(7, F("stage"));
	}

	[Fact]
	public void SoundIsSavedForTheNextTitleAndLinksOpen()
	{
		TextWriter was = Console.Out, o = new StringWriter();
		Console.SetOut(o);
		Title();
		Host.Frame();
		Btn(850, 717);
		Assert.True(AudioListener.pause);
		Assert.Equal(1, PlayerPrefs.GetInt("volume_off"));
		// Pause is cleared before the new title is built, which shows that the title reads
		// volume_off on its own after a level load.
		Host.StartLevel(1);
		AudioListener.pause = false;
		Title();
		Host.Frame();
		Assert.True(AudioListener.pause);
		Btn(850, 717);
		Assert.False(AudioListener.pause);
		Assert.Equal(0, PlayerPrefs.GetInt("volume_off"));
		Btn(965, 717);
		Btn(900, 60);
		Console.SetOut(was);
		Assert.Contains("OpenURL http://www.facebook.com/QuavaTiaStudio", o.ToString());
		Assert.Contains("OpenURL http://www.quavatia.com", o.ToString());
	}
}
