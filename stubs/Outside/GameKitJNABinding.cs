// Stand-in for the GameKit binding plug-in (Game Center sign-in and leaderboards): nobody signs in;
// reported scores are kept in memory per leaderboard id and written to standard output.
using System;
using System.Collections.Generic;

public static class GameKitJNABinding
{
	/// <summary>Every score reported so far, in order, under its leaderboard id (readable by tests).</summary>
	public static readonly Dictionary<string, List<int>> Scores = new Dictionary<string, List<int>>();

	/// <summary>Would ask the player to sign in to Game Center; here nobody signs in, so it does nothing.</summary>
	public static void authenticateLocalPlayer()
	{
	}

	/// <summary>Keeps the score under its leaderboard id and writes it to standard output.</summary>
	public static void reportScore(int score, string leaderboardId)
	{
		string key = leaderboardId ?? string.Empty;
		List<int> list;
		if (!Scores.TryGetValue(key, out list))
		{
			list = new List<int>();
			Scores[key] = list;
		}
		list.Add(score);
		Console.WriteLine("GameKit: score " + score + " reported to leaderboard " + key);
	}
}
