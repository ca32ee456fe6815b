/*
 * Spins this object about its own up axis at speed degrees per second.
 */
using System;
using UnityEngine;

[Serializable]
public class test : MonoBehaviour
{
	public float speed;
	public test () { speed = 10; }
	void Start () {}
	void Update () { transform.Rotate(Vector3.up * Time.deltaTime * speed); }
}
