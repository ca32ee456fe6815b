/*
 * Checks the tutorial board buttons and the tutor line that joins an object to its end point.
 */
using UnityEngine;
using Xunit;

public class MenusTutorialTests : MenusBase
{
	[Fact]
	public void EachButtonMovesTheBoardWithItsSoundAndSkipLoads2()
	{
		GameObject g = Make("Tutorial");
		C(g, "Loading", MR).renderer.enabled = false;
		GameObject board = C(g, "Tutorial", AS);
		Add<tutorial>(g);
		float[] ys = { -10.9f, -1.2f, 8.3f, 18, 27.6f };
		for (int i = 0; i < 5; i++)
		{
			board.audio.Stop();
			// The buttons stack up the right side, 15% of the screen height apart, starting at
			// 10%: the first sits at y 76.8 and the fifth at 537.6. Stopping the sound first shows
			// that each click restarts it.
			Btn(900, 768 * (0.1f + 0.15f * i));
			Host.Frame();
			Assert.Equal(ys[i], board.transform.localPosition.y);
			Assert.True(board.audio.isPlaying);
		}
		Right();
		Host.Frame();
		Assert.Equal(2, Level);
	}

	[Fact]
	public void TutorKeepsItsLineToTheEndPoint()
	{
		tutor t = Add<tutor>(Make("Tutor"));
		t.endPosition = Make("End").transform;
		t.transform.position = new Vector3(1, 2, 3);
		Host.Frame();
		t.endPosition.position = new Vector3(5, 2, 0);
		// After the end point moves, the line's second point follows it on the next frame.
		Host.Frame();
		LineRenderer line = t.GetComponent<LineRenderer>();
		Assert.Equal(new Vector3(1, 2, 3), line.positions[0]);
		Assert.Equal(new Vector3(5, 2, 0), line.positions[1]);
	}
}
