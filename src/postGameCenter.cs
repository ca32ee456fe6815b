/*
 * Sums the stored PlayerPrefs floats named in tagId and passes the total to
 * class_handler.SetGameCenter once at start.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class postGameCenter : MonoBehaviour
{
	public string[] tagId;

	public virtual void Start()
	{
		float tot = 0;
		for (int i = 0; i < Extensions.get_length(tagId); i++)
		{
			tot += PlayerPrefs.GetFloat(tagId[i]);
		}
		class_handler.SetGameCenter(tot);
	}

	public virtual void Main()
	{
	}
}
