/*
 * Checks that a Facebook post made through the Social object adds life to the saved health, capped
 * at 100. It also checks that a post does nothing offline, for other networks, or once the object
 * is destroyed. A last test checks that the sample screen's eight buttons each post either plain
 * text or a screenshot to four networks. The Social helper saves the starting health before making
 * the object. Posts are counted from captured console output.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShareTests : World
{
	static GameObject Social(float health)
	{
		// The health is saved before the object is made, so each test starts from a known value.
		PlayerPrefs.SetFloat("health", health);
		GameObject social = Make("Social");
		Add<Social>(social);
		return social;
	}

	[Fact]
	public void ShareButtonPostsToFacebookAndAddsLife()
	{
		GameObject social = Social(30);
		TextMesh text;
		class_button c = MessageAndButton(out text);
		// Tapping the button sends PostFacebook to the Social object. The expected 80 is the
		// starting 30 plus the 50 the message names.
		c.onClickMessage = "PostFacebook"; c.onClickMessageOjbect = social;
		// One frame lets the button and Social start before the tap.
		Host.Frame();
		Tap(c.transform.position);
		Host.Run(1);
		Assert.Equal(("50% LIFE ADDED", 80f), (text.text, PlayerPrefs.GetFloat("health")));
	}

	[Fact]
	public void LifeCapsOfflineOtherNetworksAndAGoneSocial()
	{
		GameObject social = Social(80);
		Host.Frame();
		social.SendMessage("PostFacebook");
		Assert.Equal(100, PlayerPrefs.GetFloat("health"));
		PlayerPrefs.SetFloat("health", 10);
		// A Twitter post leaves health at 10, so only Facebook posts add life.
		EasySocial.PostToTwitter("t", null, null);
		Assert.Equal(10, PlayerPrefs.GetFloat("health"));
		// When offline, a Facebook post only sets the NOT CONNECTED message, and health stays at
		// 10.
		Application.internetReachability = NetworkReachability.NotReachable;
		social.SendMessage("PostFacebook");
		Assert.Equal(("NOT CONNECTED", 10f), (JSSceneManager.message, PlayerPrefs.GetFloat("health")));
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		// After the object is destroyed and a frame has run, a direct Facebook post no longer
		// changes health.
		UnityEngine.Object.Destroy(social);
		Host.Frame();
		EasySocial.PostToFacebook("f", null, null);
		Assert.Equal(10, PlayerPrefs.GetFloat("health"));
	}

	[Fact]
	public void SampleButtonsPostTextAndScreenshots()
	{
		Add<JSExample>(Make("Sample"));
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		// The buttons sit in two columns 512 wide, with rows 110 apart. For example, i = 5 gives
		// the rect at x 512, y 220.
		for (int i = 0; i < 8; i++) Click(new Rect(i % 2 * 512, i / 2 * 110, 512, 100));
		Console.SetOut(console);
		// Only lines with the post prefix count. StartsWith still matches if a line keeps a
		// trailing carriage return from the split.
		string[] posts = output.ToString().Split('\n').Where(l => l.StartsWith("EasySocial: post to ")).ToArray();
		Assert.Equal(8, posts.Length);
		foreach (string n in new[] { "Twitter", "Facebook", "SinaWeibo", "TencentWeibo" })
		{
			Assert.Contains(posts, l => l.Contains(n + ": text=") && l.Contains("image=none"));
			Assert.Contains(posts, l => l.Contains(n + ": text=") && l.Contains("screenshot.\" image=" + EasySocial.CompletePathForScreenshot("SS")));
		}
		// One screenshot named SS is expected for each of the four screenshot posts.
		Assert.Equal(new[] { "SS", "SS", "SS", "SS" }, Application.screenshots);
	}
}
