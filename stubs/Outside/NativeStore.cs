// Stand-in for the platform's native store plug-in that sells the credit packs (billing): it talks
// to the game through the saved values. The game writes 1 under a pack's key; as a real store does,
// the answer comes later: a sold key found holding 1 at the start of a frame is answered at the start
// of the next with -1 (not paid: no payment can be taken here), or 3 for a pack a test marked paid.
using System.Collections.Generic;
using UnityEngine;

public static class NativeStore
{
	private static string[] sold = new string[0];
	private static List<string> paid = new List<string>();

	/// <summary>Configures the store with the pack keys it sells, none paid, and starts watching them.</summary>
	public static void Sell(params string[] keys)
	{
		sold = (string[])keys.Clone();
		paid = new List<string>();
		World.Later(Watch);
	}

	/// <summary>For tests only: marks a pack as paid for, so the store answers it 3.</summary>
	public static void MarkPaid(string key)
	{
		paid.Add(key);
	}

	// Checked at the start of each frame: a sold key holding 1 is answered at the next frame.
	private static void Watch()
	{
		foreach (string key in sold)
		{
			if (PlayerPrefs.GetFloat(key) != 1) continue;
			bool isPaid = paid.Contains(key);
			World.Later(() => PlayerPrefs.SetFloat(key, isPaid ? 3 : -1));
		}
		World.Later(Watch);
	}
}
