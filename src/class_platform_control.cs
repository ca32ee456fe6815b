/*
 * Destroys its GameObject on start when running on a platform whose removal flag is set.
 */
using UnityEngine;

[System.Serializable]
public class class_platform_control : MonoBehaviour
{
    public bool removeAndroid;
    public bool removeiOS;
    /// <summary>
    /// `removeAndroid` defaults to true here; `removeiOS` defaults to false.
    /// </summary>
    public class_platform_control (){
removeAndroid = true;
    }
    public virtual void  Start (){
	    if(removeAndroid == true && Application.platform == RuntimePlatform.Android){
		Destroy(gameObject);
	    }
	    if(removeiOS == true && Application.platform == RuntimePlatform.IPhonePlayer){
		Destroy(gameObject);
	    }
    }        
    public virtual void  Update (){
    }        
    public virtual void  Main (){
    }
}
