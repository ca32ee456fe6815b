/*
 * Each click on this object toggles BG between hidden and shown; myCheck mirrors BG's active state
 * and is returned after the change, and because it starts true the first click hides BG.
 */
using UnityEngine;

[System.Serializable]
public class VisibleBG : MonoBehaviour {
	
	public bool myCheck = true;
	
	public GameObject BG;
	
	public virtual bool OnMouseDown (){
		if(myCheck == true) {
			BG.SetActive(false);
			myCheck = false;
			return myCheck;
		} else {
			if(!myCheck) {
				BG.SetActive(true);
				myCheck = true;
			}
			return myCheck;
		}
	}
	
	public virtual void Main (){
	}
}
