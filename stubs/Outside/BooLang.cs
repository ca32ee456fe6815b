// Stand-in for the Boo.Lang runtime (support library of compiled UnityScript): only the text joining behind UnityScript's `+`.
using System;
using System.Globalization;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>
		/// Joins the two operands as text, as UnityScript's `+` does when one side is a string.
		/// Numbers are written with the invariant culture; null counts as empty text.
		/// </summary>
		public static string op_Addition(object left, object right)
		{
			return AsText(left) + AsText(right);
		}

		private static string AsText(object value)
		{
			return Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty;
		}
	}
}
