/*
 * Waits until the end of the first frame, then moves the object to the scene root.
 */
using System;
using Boo.Lang;
using UnityEngine;

[System.Serializable]
public class detach : MonoBehaviour
{
    public System.Collections.IEnumerator Start() 
    {
        yield return new WaitForEndOfFrame();
        transform.parent = null;
    }


    public void Update()
    {
        
    }
}
