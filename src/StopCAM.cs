/*
 * Each click on this object flips myCheck and enables or disables camAnim to match, then returns
 * the new state.
 */
using UnityEngine;

[System.Serializable]
public class StopCAM : MonoBehaviour {
	
	public bool myCheck = true;
	
	public Animation camAnim;
	
	public virtual bool OnMouseDown (){
		myCheck = !myCheck;
		camAnim.enabled = myCheck;
		return myCheck;
	}
	
	public virtual void Main (){
	}
}
