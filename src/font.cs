/*
 * Sizes the GUIText font as a percent of screen width plus height. AnimFont enlarges it by half,
 * and Update shrinks it back by 0.3 per frame.
 */
using UnityEngine;

public class font : MonoBehaviour
{
	public static float percent = 2.8f;
	public static float dinamicSize;

	void Start()
	{
		guiText.fontSize = (int)((percent*(Screen.width+Screen.height))/100);
		dinamicSize = percent;
	}

	void Update()
	{
		guiText.fontSize = (int)((dinamicSize*(Screen.width+Screen.height))/100);
		if (dinamicSize > percent)
			dinamicSize = Mathf.Max(dinamicSize - 0.3f, percent);

	}

	public static void AnimFont()
	{
		dinamicSize = percent*1.5f;
	}
}
