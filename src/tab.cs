/*
 * Slide-out tab. Start blinks the arrow-tagged object every 0.1 s forever. OnGUI places a button
 * over that arrow that sets the target height posy to -2 or 8 and swaps the arrow texture to
 * match. FixedUpdate steps the tab's local y toward posy.
 */
using UnityEngine;
using System.Collections;

public class tab : MonoBehaviour {
	public Texture texArrowUp;
	public Texture texArrowDown;
	public GUIStyle myStyle;
	private float posy;
	
	// Use this for initialization
	public virtual IEnumerator Start () {
		posy=-2;
		while (true) {
			yield return new WaitForSeconds (0.1f);
			GameObject garrow =GameObject.FindWithTag("arrow");
			garrow.renderer.enabled=true;
			yield return new WaitForSeconds (0.1f);
			GameObject.FindWithTag("arrow").renderer.enabled=false;
		}
	}
	
	public virtual void OnGUI () {
		GameObject gcamera = GameObject.FindWithTag("MainCamera");
		Vector3 pos=gcamera.camera.WorldToScreenPoint(GameObject.FindWithTag("arrow").transform.position);
		pos.y = Screen.height - pos.y;
		
		int btnsize=(Screen.width*10)/100;
		//change the sceen
		if(GUI.Button(new Rect (pos.x-btnsize/1.7f, pos.y-btnsize/2.2f,btnsize*1.2f,btnsize*0.9f), "" , myStyle)) {
			// A local y below 0 counts as closed, so a press opens the tab toward 8; otherwise it
			// closes toward -2.
			if(transform.localPosition.y < 0){
				posy=8;
				GameObject.FindWithTag("arrow").renderer.material.mainTexture=texArrowUp;
			}
			else {
				posy=-2;
				GameObject.FindWithTag("arrow").renderer.material.mainTexture=texArrowDown;
			}
			GameObject.FindWithTag("arrow").audio.Play();
		}
		
	}
	public virtual void FixedUpdate () {
		// The tab moves one unit per physics step, so going from -2 to 8 takes ten steps.
		if(transform.localPosition.y<posy) { 
			Vector3 newPos = transform.localPosition;
			newPos.y = transform.localPosition.y + 1;
			transform.localPosition = newPos; 
		}
		
		if(transform.localPosition.y>posy) { 
			Vector3 newPos = transform.localPosition;
			newPos.y = transform.localPosition.y - 1;
			transform.localPosition = newPos; 

		}

	}
}
