// Stand-in for the UnityScript.Lang library (support library of compiled UnityScript): only the array `length` getter.
using System;

namespace UnityScript.Lang
{
	public static class Extensions
	{
		/// <summary>The number of elements in the array (UnityScript's `array.length`).</summary>
		public static int get_length(Array array)
		{
			return array.Length;
		}
	}
}
