// Stand-in for the EasySocial plug-in (posting to Facebook, Twitter, Sina Weibo and Tencent Weibo):
// posting is always possible; a post is written to standard output and its network's event is raised
// at once with SocialResult.Success.
using System;
using System.IO;

public enum SocialResult
{
	Success
}

public static class EasySocial
{
	public static event Action<SocialResult> facebookPostEvent;
	public static event Action<SocialResult> twitterPostEvent;
	public static event Action<SocialResult> sinaWeiboPostEvent;
	public static event Action<SocialResult> tencentWeiboPostEvent;

	public static bool CanPostToFacebook() { return true; }
	public static bool CanPostToTwitter() { return true; }
	public static bool CanPostToSinaWeibo() { return true; }
	public static bool CanPostToTencentWeibo() { return true; }

	public static void PostToFacebook(string text, string imagePath, string url) { Post("Facebook", text, imagePath, url, facebookPostEvent); }
	public static void PostToTwitter(string text, string imagePath, string url) { Post("Twitter", text, imagePath, url, twitterPostEvent); }
	public static void PostToSinaWeibo(string text, string imagePath, string url) { Post("SinaWeibo", text, imagePath, url, sinaWeiboPostEvent); }
	public static void PostToTencentWeibo(string text, string imagePath, string url) { Post("TencentWeibo", text, imagePath, url, tencentWeiboPostEvent); }

	/// <summary>The full path of a screenshot saved under the given file name (relative to the working directory).</summary>
	public static string CompletePathForScreenshot(string name)
	{
		return Path.GetFullPath(name);
	}

	private static void Post(string network, string text, string imagePath, string url, Action<SocialResult> posted)
	{
		Console.WriteLine("EasySocial: post to " + network + ": text=\"" + text + "\" image=" + (imagePath ?? "none") + " url=" + (url ?? "none"));
		if (posted != null) posted(SocialResult.Success);
	}
}
