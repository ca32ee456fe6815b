/*
 * Destroys its object once the PlayerPrefs float stored under id becomes nonzero, checking every
 * 0.3 seconds.
 */
using System;
using Boo.Lang;
using UnityEngine;

[System.Serializable]
public class destroy : MonoBehaviour
{
    public System.Collections.IEnumerator Start() 
    {
        while(true)
        {
            if(PlayerPrefs.GetFloat(id)!=0)
                Destroy(gameObject);
                
            yield return new WaitForSeconds(0.3f);
        }
    }


    public void Update()
    {
        
    }
    public string id;
}
