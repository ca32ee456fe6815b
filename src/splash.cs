/*
 * Keeps the splash scene up for three seconds through a coroutine started in Start, then loads
 * scene index 1.
 */
using UnityEngine;
using System.Collections;

public class splash : MonoBehaviour {
	
	// Use this for initialization
	public virtual void Start () {
		StartCoroutine(Splash());
	}
	
	public virtual IEnumerator Splash() {
        yield return new WaitForSeconds(3);
        Application.LoadLevel(1);
    }
}
