/*
 * Checks that the splash screen loads level 1 after three seconds and not at 2.9.
 */
using UnityEngine;
using Xunit;

public class SplashTests : World
{
	[Fact]
	public void SplashLoadsTheTitleAfterThreeSeconds()
	{
		Add<splash>(Make("Splash"));
		Host.Run(2.9f);
		Assert.Equal(0, Application.loadedLevel);
		Host.Run(0.2f);
		Assert.Equal(1, Application.loadedLevel);
	}
}
