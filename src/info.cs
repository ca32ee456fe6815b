/*
 * Shows short messages by typing them into a TextMesh one character every 0.05 seconds while
 * fading in the Dark backing plane, then clears them after 3 seconds and fades the plane out.
 * Starting a different string makes any older show coroutine stop at its next check, because
 * validateStr no longer matches; repeating the current string is ignored.
 */
using UnityEngine;
using System.Collections;
//info
[System.Serializable]
public class info : MonoBehaviour {
    private TextMesh myText;
	private Transform myTransform;
	private Transform myPlane;
	private string validateStr;
	private bool planeOn;
	private float count;
	
	public virtual void  Awake (){
	    myText=GetComponent(typeof(TextMesh)) as TextMesh;
		myTransform=transform;
		myPlane=transform.Find("Dark");
		myText.text=string.Empty;
	}
	
	public virtual IEnumerator  show (string str){
		if(validateStr!=str){
			StartCoroutine(onPlane());
			validateStr=str;
			myText.text=string.Empty;
			count=0;
			while(count < str.Length){
				if(validateStr!=str)yield break;
				myText.text+=str[(int)count];
				count+=1;
				yield return new WaitForSeconds (0.05f);
			}
			// A 10-character message takes 0.5 seconds to type plus this 3-second hold.
			yield return new WaitForSeconds (3);
			if(validateStr==str){
				myText.text=string.Empty;
				validateStr=string.Empty;
				StartCoroutine(offPlane());
			}
			
		}
	}
	
	public virtual IEnumerator  onPlane (){
		planeOn=true;
		Color col = myPlane.renderer.material.color;
		while(col.a< 0.3f){
			col.a+=0.01f;
			myPlane.renderer.material.color = col;
			yield return new WaitForFixedUpdate ();
		}
		planeOn=false;
	}
	
	public virtual IEnumerator  offPlane (){
		Color col = myPlane.renderer.material.color;
		col.r=1;
		col.g=1;
		col.b=1;
		while(col.a> 0 ){
			// A fade-in in progress wins, so a new message cancels this fade-out.
			if(planeOn)yield break;
			col.a-=0.02f;
			myPlane.renderer.material.color = col;
			yield return new WaitForFixedUpdate ();
		}
	}
}
