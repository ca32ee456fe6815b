/*
 * Spins the object about its up axis at speed degrees per second.
 */
using UnityEngine;

[System.Serializable]
public class Rotate : MonoBehaviour
{
	public float speed = 1f;
	
	public virtual void Start ()
	{
	}
	
	public virtual void Update ()
	{
		transform.Rotate(Vector3.up * Time.deltaTime * speed);
	}
}
