/*
 * Keeps this object only when the summed stored values under tagId fall in [range.x, range.y),
 * otherwise destroying it. It then blinks by toggling its renderer 20 times at 0.1 s intervals and
 * ends visible.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class rankingSelection : MonoBehaviour
{
	public string[] tagId;

	public Vector2 range;

	public virtual IEnumerator Start()
	{
		float tot = 0;
		for (int i = 0; i < Extensions.get_length(tagId); i++)
		{
			tot += PlayerPrefs.GetFloat(tagId[i]);
		}
		if (tot < range.x || tot >= range.y)
		{
			Destroy(gameObject);
		}
		float count = 0;
		while (count < 20)
		{
			count += 1;
			if (renderer.enabled)
			{
				renderer.enabled = false;
			}
			else
			{
				renderer.enabled = true;
			}
			yield return new WaitForSeconds(0.1f);
		}
		renderer.enabled = true;
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
