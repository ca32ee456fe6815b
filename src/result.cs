/*
 * Shows the end-of-round screen. Start applies the stored mute setting, then removes the Trophy
 * child when the stored "win" is 0 and the Skull child otherwise. OnGUI draws a next button that
 * loads level 2 and a main button that loads level 1, each after a one-second delay. While
 * loading, the "loading" object is shown and audio is silenced.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class result : MonoBehaviour
{
	public Texture texButtMain;

	public Texture texButtNext;

	public GUIStyle myStyle;

	public bool loading;

	public virtual void Start()
	{
		Transform Trophy;
		if (PlayerPrefs.GetInt("volume_off") == 0)
		{
			AudioListener.pause = false;
			AudioListener.volume = 1;
		}
		else
		{
			AudioListener.pause = true;
			AudioListener.volume = 0;
		}
		float win = PlayerPrefs.GetFloat("win");
		if (win == 0)
		{
			Trophy = this.transform.Find("Trophy");
			Destroy(Trophy.gameObject);
		}
		else
		{
			Trophy = this.transform.Find("Skull");
			Destroy(Trophy.gameObject);
		}
	}

	public virtual void OnGUI()
	{
		if (!loading)
		{
			// Buttons are 7% of screen width tall and three times as wide, in the bottom-right and
			// bottom-left corners. An empty-text button over each texture takes the click.
			int btnsize = Screen.width * 7 / 100;
			GUI.DrawTexture(new Rect(Screen.width - btnsize * 3, Screen.height - btnsize, btnsize * 3, btnsize), texButtNext, ScaleMode.StretchToFill, true, 10f);
			if (GUI.Button(new Rect(Screen.width - btnsize * 3, Screen.height - btnsize, btnsize * 3, btnsize), string.Empty, myStyle))
			{
				StartCoroutine_Auto(gotoLevel(2));
			}
			GUI.DrawTexture(new Rect(0, Screen.height - btnsize, btnsize * 3, btnsize), texButtMain, ScaleMode.StretchToFill, true, 10f);
			if (GUI.Button(new Rect(0, Screen.height - btnsize, btnsize * 3, btnsize), string.Empty, myStyle))
			{
				StartCoroutine_Auto(gotoLevel(1));
			}
		}
		GameObject loadingObj = GameObject.FindWithTag("loading");
		if (!loading)
		{
			loadingObj.renderer.enabled = false;
			return;
		}
		loadingObj.renderer.enabled = true;
		AudioListener.pause = true;
		AudioListener.volume = 0;
	}

	public virtual IEnumerator gotoLevel(int page)
	{
		loading = true;
		// Trophy may already be gone, destroyed in Start when win is 0, so it is checked before
		// destroying.
		Transform Trophy = this.transform.Find("Trophy");
		if ((bool)Trophy)
		{
			Destroy(Trophy.gameObject);
		}
		yield return new WaitForSeconds(1);
		Application.LoadLevel(page);
	}

	public virtual void Main()
	{
	}
}
