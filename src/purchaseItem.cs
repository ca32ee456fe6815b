/*
 * Represents one shop item. Its button writes 1 under the item's type key and nudges the item
 * left, and FixedUpdate then watches that key. Values 1 or 2 show the "load" child and set the
 * shared "buying" flag. A value of 3 adds price to credit and clears both, while -1 clears both
 * without credit.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class purchaseItem : MonoBehaviour
{
	public string type;

	public float price;

	public GUIStyle myStyle;

	private float posx;

	public virtual void Start()
	{
		// Home x: FixedUpdate slides the item right at 4 units per second until it is back here,
		// undoing the 0.5 press offset.
		posx = this.transform.position.x;
		PlayerPrefs.SetFloat("buying", 0);
	}

	public virtual void OnGUI()
	{
		GameObject camera = GameObject.FindWithTag("MainCamera");
		Vector3 spos = camera.camera.WorldToScreenPoint(this.transform.position);
		// Flips y, since screen points count from the bottom and GUI rects count from the top.
		spos.y = Screen.height - spos.y;
		if (!((purchase)this.transform.root.GetComponent(typeof(purchase))).loading && PlayerPrefs.GetFloat("buying") == 0)
		{
			int size = Screen.width * 10 / 100;
			// The button is 10% of screen width tall and five times as wide, starting half a size
			// left of and above the item's screen point.
			if (GUI.Button(new Rect(spos.x - size / 2, spos.y - size / 2, size * 5, size), string.Empty, myStyle))
			{
				PlayerPrefs.SetFloat(type, 1);
				Vector3 position = this.transform.position;
				position.x = this.transform.position.x - 0.5f;
				this.transform.position = position;
			}
		}
	}

	public virtual void FixedUpdate()
	{
		if (PlayerPrefs.GetFloat(type) == 3)
		{
			PlayerPrefs.SetFloat("credit", PlayerPrefs.GetFloat("credit") + price);
			PlayerPrefs.SetFloat(type, 0);
			PlayerPrefs.SetFloat("buying", 0);
		}
		if (PlayerPrefs.GetFloat(type) == -1)
		{
			PlayerPrefs.SetFloat(type, 0);
			PlayerPrefs.SetFloat("buying", 0);
		}
		if (PlayerPrefs.GetFloat(type) == 1 || PlayerPrefs.GetFloat(type) == 2)
		{
			this.transform.Find("load").renderer.enabled = true;
			PlayerPrefs.SetFloat("buying", 1);
		}
		else
		{
			this.transform.Find("load").renderer.enabled = false;
		}
		if (!(this.transform.position.x >= posx))
		{
			this.transform.Translate(Vector3.right * Time.deltaTime * 4);
			return;
		}
		Vector3 position = this.transform.position;
		position.x = posx;
		this.transform.position = position;
	}

	public virtual IEnumerator gotoLevel(int level)
	{
		((select)this.transform.root.GetComponent(typeof(select))).loading = true;
		yield return new WaitForSeconds(1);
		PlayerPrefs.SetFloat("stage", level);
		Application.LoadLevel(level + 4);
	}

	public virtual void Main()
	{
	}
}
