/*
 * Swings the object about its up axis, one degree per physics step, turning 51 steps one way and
 * then 51 back.
 */
using UnityEngine;
//light
[System.Serializable]
public class light : MonoBehaviour {
	private bool toggle;
	private float count;
	
	public virtual void  FixedUpdate (){
		if(toggle==false){
			transform.Rotate(Vector3.up);
			count+=1;
			if(count>50){
				toggle=true;
				count=0;
			}
		}
		else{
			transform.Rotate(Vector3.down);
			count+=1;
			if(count>50){
				toggle=false;
				count=0;
			}
		}
	}
}
