/*
 * Spins the object each physics step at speed degrees per second: around up, around down when
 * reversed, or around forward when left is set.
 */
using UnityEngine;

public class fan : MonoBehaviour {

	public float speed = 50;
	public bool reverse;
	public bool left;

	void FixedUpdate () 
	{
		if (!left)
		if (!reverse)
			transform.Rotate(Vector3.up * Time.deltaTime * speed);
		else
			transform.Rotate(Vector3.down * Time.deltaTime * speed);
		else transform.Rotate(Vector3.forward * Time.deltaTime * speed);
	}
}
