/*
 * On start, deletes every listed PlayerPrefs key, then writes each `setKey` with its paired float.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class class_manage_data : MonoBehaviour
{
    public string[] clearKey;
    public string[] setKey;
    public float[] setKeyId;
    public virtual void  Start (){
	    for (int i = 0; i < (clearKey as System.Collections.IList).Count; i++){
	    PlayerPrefs.DeleteKey(clearKey[i]);
	    }
	    // The clear loop runs first, so a key in both lists ends up set; `setKeyId` must be at
	    // least as long as `setKey`.
	    for (int i = 0; i < (setKey as System.Collections.IList).Count; i++){
	    PlayerPrefs.SetFloat(setKey[i], setKeyId[i]);
	    }
    }   
    public virtual void  Update (){
    }        
    public virtual void  Main (){
    }
}
