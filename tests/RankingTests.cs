/*
 * Checks the monthly ranking: the summed scores posted to the leaderboard, the badge whose range
 * holds the total, and the kill count text that waits for its collect_rank data. Kills records
 * kills through the game's own counter before attaching the text.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RankingTests : World
{
	// Kills this month as the game counts them, and the text that shows them once data completes.
	static Text Kills(int kills, collect_rank data)
	{
		for (int i = 0; i < kills; i++) class_handler.saveKilled();
		Text text = Add<Text>(Make("Kills"));
		Add<Collect_rank_score>(text.gameObject).data = data;
		return text;
	}

	[Fact]
	public void TotalGoesToTheLeaderboardItsBadgeBlinksAndKillsShow()
	{
		PlayerPrefs.SetFloat("Game", 4);
		PlayerPrefs.SetFloat("Game2", 6);
		string[] tags = { "Game", "Game2" };
		Add<postGameCenter>(Make("Post")).tagId = tags;
		MeshRenderer[] badges = new MeshRenderer[3];
		for (int i = 0; i < 3; i++)
		{
			badges[i] = Add<MeshRenderer>(Make("Badge" + i));
			rankingSelection r = Add<rankingSelection>(badges[i].gameObject);
			r.tagId = tags;
			r.range = new Vector2(i * 10, i * 10 + 10);
		}
		Text text = Kills(7, Add<collect_rank>(Make("Data")));
		Host.Frames(2);
		// Game 4 plus Game2 6 posts a total of 10. The ranges are 0–10, 10–20 and 20–30, and only
		// the middle badge survives, so a total of 10 belongs to the range that starts at 10.
		Assert.Equal(new[] { 10 }, GameKitJNABinding.Scores["YOUR_LEADERBOARD_ID"]);
		Assert.Equal((false, true, false), ((bool)badges[0], (bool)badges[1], (bool)badges[2]));
		Assert.Equal("You have killed 7 Zombies this month", text.text);
		// The kept badge blinks for a short while, then stays shown.
		bool shown = badges[1].enabled;
		Host.Run(0.1f);
		Assert.NotEqual(shown, badges[1].enabled);
		Host.Run(2);
		Assert.True(badges[1].enabled);
	}

	[Fact]
	public void KillsWaitForCollectRankToComplete()
	{
		collect_rank data = Add<collect_rank>(Make("Data"));
		// While disabled, the data never completes, so the text stays empty until the data is
		// enabled.
		data.enabled = false;
		Text text = Kills(3, data);
		Host.Frames(3);
		Assert.Equal("", text.text);
		data.enabled = true;
		Host.Frame();
		Assert.Equal("You have killed 3 Zombies this month", text.text);
	}
}
