/*
 * Turns this object's children on and off each physics step, based on distance to the player and
 * whether each child lies in front of the main camera, skipping children tagged ACTIVE. Two flag
 * arrays remember each child's last state so SetActive is called only on a change.
 */
using System;
using Boo.Lang;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class culling : MonoBehaviour
{
    public culling() 
    {
	    range = 20;
    }
    public void Start() 
    {
        // One slot per child plus one; slots are handed out in child order among the children not
        // tagged ACTIVE.
        inRange = new float[transform.childCount+1];
        outRange = new float[transform.childCount+1];
        childCount = transform.childCount;
        StartCoroutine(Check());
    }

    public IEnumerator Check()
    {
        GameObject gcamera = GameObject.FindWithTag("MainCamera");
        GameObject player = GameObject.FindWithTag("Player");

        while(true)
        {
            float count = 0;
            Vector3 screenPos = Vector3.zero;
            foreach(Transform child in transform)
            {
                if(child.tag=="ACTIVE") continue;

                screenPos = gcamera.camera.WorldToScreenPoint(child.position);
                dist = Vector3.Distance(player.transform.position,child.position);
                if(dist < range)
                {
                    // A child within range is turned on once, and only when in front of the
                    // camera; with range 20, a child 15 units away in front is enabled.
                    if(inRange[(int)count]==0 && screenPos.z>=0)
                    {    
                        child.gameObject.SetActive(true);
                        inRange[(int)count] = 1;
                        outRange[(int)count] = 0;
                    }
                }
                // Leaving range or moving behind the camera turns the child off once, so a child
                // 15 units away but behind the camera goes off even though it is in range.
                if(dist >= range || screenPos.z<0)
                {
                    if(outRange[(int)count]==0)
                    {    
                        child.gameObject.SetActive(false);
                        outRange[(int)count] = 1;
                        inRange[(int)count] = 0;
                    }
                }
                count++;
            }
            yield return new WaitForFixedUpdate();
        }
    }

    private float[] inRange;
    private float[] outRange;
    public float range;
    public float childCount;
    private float dist;
}
