/*
 * Each frame, copies the parent renderer's visibility onto this object's renderer.
 */
using UnityEngine;

public class follow : MonoBehaviour
{
	void Update()
	{
		renderer.enabled = transform.parent.renderer.enabled;
	}
}
