/*
 * Spins the object about its back axis at 200 degrees per second.
 */
using UnityEngine;

[System.Serializable]
public class RotateLoading : MonoBehaviour
{	
	public virtual void Start ()
	{
	}
	
	public virtual void Update ()
	{
		transform.Rotate(Vector3.back * Time.deltaTime * 200);
	}
}
