/*
 * Refreshes this object's TextMesh every 0.3 seconds with class_handler.GetPoint followed by "
 * PTS", in an endless Start coroutine.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class point_handler : MonoBehaviour
{
	public virtual IEnumerator Start()
	{
		for (; ; )
		{
			((TextMesh)GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition(class_handler.GetPoint(), " PTS");
			yield return new WaitForSeconds(0.3f);
		}
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
