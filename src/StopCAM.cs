using UnityEngine;

[System.Serializable]
public class StopCAM : MonoBehaviour {
	
	public bool myCheck = true;
	
	public Animation camAnim;
	
	public virtual void Main (){
	}
}
