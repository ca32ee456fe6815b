/*
 * Checks that each of the sample's eleven buttons spawns exactly one copy of its effect prefab, at
 * the height the sample uses for it.
 */
using UnityEngine;
using Xunit;

// The blood effects sample (SampleSceneGUI).
public class SampleTests : World
{
	[Fact]
	public void EachButtonSpawnsItsEffectWhereTheSampleShowsIt()
	{
		SampleSceneGUI gui = Add<SampleSceneGUI>(Make("GUI"));
		float[] y = { 1.1f, 2.1f, 1.5f, 1.5f, 0, 1.5f, 1.5f, 1.5f, 1.5f, 1.5f, 0.5f };
		for (int i = 1; i <= 11; i++)
			typeof(SampleSceneGUI).GetField("effect" + i.ToString("00")).SetValue(gui, Host.Prefab("e" + i, Make("Blood", "e" + i)));
		Host.Frame();
		for (int i = 0; i < 11; i++)
		{
			Assert.Null(GameObject.FindWithTag("e" + (i + 1)));
			// Buttons run seven to a row, 30 px apart, so the ninth (i 8) is at (40, 70).
			Click(new Rect(10 + 30 * (i % 7), 40 + 30 * (i / 7), 20, 20));
			Assert.Single(GameObject.FindGameObjectsWithTag("e" + (i + 1)));
			Assert.Equal(new Vector3(0, y[i], 0), GameObject.FindWithTag("e" + (i + 1)).transform.position);
		}
	}
}
