// Stand-in for the Unity engine (UnityEngine): the immediate-mode GUI. Nothing is drawn; a button
// returns true in the frame in which the host clicked a point inside it, and the first button that
// takes the click uses it up. Not Unity's code.
namespace UnityEngine
{
	public enum ScaleMode { StretchToFill }

	public class GUIStyle { }
	public class GUISkin : Object { }

	public class GUIContent
	{
		public string text, tooltip;
		public GUIContent(string text, string tooltip) { this.text = text; this.tooltip = tooltip; }
	}

	public static class GUI
	{
		static Vector2? click;
		public static int depth;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static GUISkin skin;
		public static string tooltip = "";

		internal static void Begin() { click = Input.click; }
		internal static void End() { matrix = Matrix4x4.identity; }
		internal static void Reset() { click = null; depth = 0; matrix = Matrix4x4.identity; skin = null; tooltip = ""; }

		static bool Take(Rect position, string tip)
		{
			if (click == null || !position.Contains(matrix.Unmap(click.Value))) return false;
			click = null;
			tooltip = tip ?? "";
			return true;
		}

		public static bool Button(Rect position, string text) { return Take(position, null); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Take(position, null); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return Take(position, null); }
		public static bool Button(Rect position, GUIContent content) { return Take(position, content.tooltip); }
		public static void Label(Rect position, string text) { }
		public static void Label(Rect position, string text, GUIStyle style) { }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { }
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivot)
		{
			GUI.matrix = Matrix4x4.TRS(pivot, Quaternion.identity, Vector3.one) * Matrix4x4.TRS(Vector3.zero, Quaternion.Euler(0, 0, angle), Vector3.one)
				* Matrix4x4.TRS(-(Vector3)pivot, Quaternion.identity, Vector3.one) * GUI.matrix;
		}
	}
}
