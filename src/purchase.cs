/*
 * Runs a shop screen. Start applies the stored mute setting and raises stored ammo to at least 10.
 * FixedUpdate shows the stored credit, and OnGUI draws a back button that loads level 5 after a
 * one-second delay. While loading is set, the object tagged "loading" is shown and audio is
 * silenced.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class purchase : MonoBehaviour
{
	/// <summary>
	/// Set by gotoLevel; purchaseItem also reads it to hide its buttons.
	/// </summary>
	public bool loading;

	public Texture texButtBack;

	public GUIStyle myStyle;

	public virtual void Start()
	{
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
		if (!(PlayerPrefs.GetFloat("ammo") >= 10))
		{
			PlayerPrefs.SetFloat("ammo", 10);
		}
	}

	public virtual void FixedUpdate()
	{
		Transform creditObj = this.transform.Find("credit");
		((TextMesh)creditObj.GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition("$", PlayerPrefs.GetFloat("credit"));
		PlayerPrefs.GetFloat("credit");
	}

	public virtual void OnGUI()
	{
		// The back button is hidden while a purchase is pending (stored "buying" non-zero) or a
		// level is loading.
		if (!loading && PlayerPrefs.GetFloat("buying") == 0)
		{
			int btnsize = Screen.width * 7 / 100;
			GUI.DrawTexture(new Rect(Screen.width - btnsize * 3, Screen.height - btnsize, btnsize * 3, btnsize), texButtBack, ScaleMode.StretchToFill, true, 10f);
			if (GUI.Button(new Rect(Screen.width - btnsize * 3, Screen.height - btnsize, btnsize * 3, btnsize), string.Empty, myStyle))
			{
				StartCoroutine_Auto(gotoLevel(5));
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
		yield return new WaitForSeconds(1);
		Application.LoadLevel(page);
	}

	public virtual void Main()
	{
	}
}
