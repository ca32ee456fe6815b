/*
 * Checks the end-of-stage score screen and the final result screen. Sc stores the stage and the
 * star count, then builds the score screen with its reward text and five stars. End builds the
 * result screen with its trophy and skull children. Both run one frame before returning.
 */
using UnityEngine;
using Xunit;

public class MenusScoreTests : MenusBase
{
	GameObject Sc(float stage, float stars)
	{
		PlayerPrefs.SetFloat("stage", stage);
		PlayerPrefs.SetFloat("scoreStar", stars);
		Scene();
		GameObject g = Make("Score");
		C(g, "txtScore", TM);
		for (int k = 1; k <= 5; k++) C(g, "Star" + k, MR);
		Add<score>(g).starON = On;
		Host.Frame();
		return g;
	}

	GameObject End()
	{
		Scene();
		GameObject g = Make("Result");
		C(g, "Trophy");
		C(g, "Skull");
		Add<result>(g);
		Host.Frame();
		return g;
	}

	[Fact]
	public void ScorePaysStageTimes20TimesStarsLightsThemNextLoads2MainLoads1()
	{
		PlayerPrefs.SetFloat("credit", 10);
		GameObject g = Sc(3, 4);
		// The reward is stage × 20 × stars, so 3 × 20 × 4 = 240, added to the 10 already held for
		// 250.
		Assert.Equal(250, F("credit"));
		Assert.Equal("REWARD +$ 240", Txt(g, "txtScore"));
		for (int k = 1; k <= 5; k++) Assert.Equal(k <= 4, g.transform.Find("Star" + k).renderer.material.mainTexture == On);
		Right();
		Assert.True(Load.renderer.enabled);
		Host.Run(1);
		Assert.Equal(2, Level);
		Sc(3, 4);
		Left();
		Host.Run(1);
		Assert.Equal(1, Level);
	}

	[Fact]
	public void OnlyAllSevenStagesAtFiveStarsWin()
	{
		for (int i = 1; i <= 7; i++) PlayerPrefs.SetFloat("stage" + i + "star", 5);
		// Six stages at five stars with stage 7 at four is not a win, so next loads 2 and win
		// stays 0. Raising stage 7 to five sets win and loads 4.
		PlayerPrefs.SetFloat("stage7star", 4);
		Sc(7, 4);
		Right();
		Host.Run(1);
		Assert.Equal(2, Level);
		Assert.Equal(0, F("win"));
		PlayerPrefs.SetFloat("stage7star", 5);
		Sc(7, 5);
		Right();
		Host.Run(1);
		Assert.Equal(4, Level);
		Assert.Equal(1, F("win"));
	}

	[Fact]
	public void AWinKeepsTheTrophyElseTheSkullNextLoads2MainLoads1()
	{
		GameObject g = End();
		// With no win stored, the trophy is removed and the skull kept.
		Assert.Null(g.transform.Find("Trophy"));
		Assert.NotNull(g.transform.Find("Skull"));
		Right();
		Host.Run(1);
		Assert.Equal(2, Level);
		PlayerPrefs.SetFloat("win", 1);
		g = End();
		Assert.NotNull(g.transform.Find("Trophy"));
		Assert.Null(g.transform.Find("Skull"));
		Left();
		Host.Run(1);
		Assert.Equal(1, Level);
	}
}
