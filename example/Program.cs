// The start: does the host's part that Unity would, and no more. It lays out level 0 (the splash)
// and level 1 (the title), loads level 0, waits for the title, clicks Start where the title draws it,
// runs until level 7 loads and prints what the title saved.
using System;
using UnityEngine;

static class Program
{
	static void Main()
	{
		Host.Reset();
		Host.SetSceneLoader((level, name) =>
		{
			if (level == 0) new GameObject("Splash").AddComponent<splash>();
			if (level == 1)
			{
				main title = new GameObject("Title").AddComponent<main>();
				title.myStyle = new GUIStyle();
				title.texButtStart = title.texButtContinue = title.texSoundOn = title.texSoundOff = new Texture();
				title.texFacebook = title.texMoreGames = new Texture();
				GameObject loading = new GameObject("Loading") { tag = "loading" };
				loading.AddComponent<MeshRenderer>();
			}
		});
		Host.StartLevel(0);
		while (Application.loadedLevel != 1) Host.Frame();
		Host.Frame();
		int button = Screen.width * 7 / 100;
		Host.Click(Screen.width * 0.5f, Screen.height * 0.85f + button / 2);
		while (Application.loadedLevel != 7) Host.Frame();
		Console.WriteLine("stage " + PlayerPrefs.GetFloat("stage"));
		Console.WriteLine("Player_Type " + PlayerPrefs.GetFloat("Player_Type"));
		Console.WriteLine("Player_Life " + PlayerPrefs.GetFloat("Player_Life"));
	}
}
