/*
 * OnFlash sets the material tint to opaque white, and each physics step then lowers its alpha by
 * 0.1, fading it out over about ten steps.
 */
using UnityEngine;

public class flash : MonoBehaviour
{
	public bool noFx;

	void FixedUpdate()
	{
	Color alfa;

	alfa = renderer.material.GetColor("_TintColor");

	if (alfa.a > 0)
	alfa.a = alfa.a - 0.1f;
	
	renderer.material.SetColor("_TintColor", alfa);
	}

	void Start()
	{}

	public void OnFlash()
	{
	Color alfa;
	alfa.r = 1;
	alfa.g = 1;
	alfa.b = 1;
	alfa.a = 1;

	renderer.material.SetColor("_TintColor", alfa);
	}
}
