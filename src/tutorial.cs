/*
 * Runs a tutorial menu with five buttons, each moving the child named Tutorial to a preset local
 * height and playing that child's audio. It also has a skip button that shows the Loading child
 * and loads scene 2. Start applies the saved mute preference and builds a 20-point line renderer.
 * Update animates that line as a moving sine wave and writes tutPos into the Tutorial child every
 * frame. The buttons therefore only change tutPos, and the movement happens in Update.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class tutorial : MonoBehaviour
{
	public Color c1;
	public Color c2;
	public int lengthOfLineRenderer;
	public Texture texButtSkip;	
	public Texture texTutor1;	
	public Texture texTutor2;	
	public Texture texTutor3;	
	public Texture texTutor4;	
	public Texture texTutor5;	
	public GUIStyle myStyle;	
	/// <summary>
	/// Local y that Update copies into the Tutorial child each frame; the buttons overwrite it with
	/// fixed values.
	/// </summary>
	public float tutPos;
	public tutorial () {
	    c1 = Color.yellow;
        c2 = Color.red;
        lengthOfLineRenderer = 20;
	}

	void Start () { 
		LineRenderer lineRenderer = gameObject.AddComponent<LineRenderer>();
     	lineRenderer.material = new Material(Shader.Find("Particles/Additive"));
	    lineRenderer.SetColors(c1, c2);
		lineRenderer.SetWidth(0.2f, 0.2f);
		lineRenderer.SetVertexCount(lengthOfLineRenderer);
		// Seeded from the scene's current height, so the first Update leaves the Tutorial child
		// where it was placed.
		tutPos = transform.Find("Tutorial").localPosition.y;
		// PlayerPrefs.GetInt returns 0 for a missing key, so sound is on unless volume_off holds a
		// nonzero value.
		if(PlayerPrefs.GetInt("volume_off") == 0){
			AudioListener.pause = false;
			AudioListener.volume = 1;
		}else{
			AudioListener.pause = true;
			AudioListener.volume = 0;
		} 
		// Disabled right after setup, so Update keeps moving the wave's points while nothing is
		// drawn until the renderer is enabled again.
		lineRenderer.enabled = false;
	}

	void OnGUI () { 
		// Once gotoLevel turns the Loading renderer on, all buttons disappear, so the skip cannot
		// be clicked a second time while the scene loads.
		if(!transform.Find("Loading").renderer.enabled){
			int wid;
			// Skip button size is 7% of screen width, placed in the bottom-right corner. At 1000
			// pixels wide, wid is 70 and the rect is 210 by 70 at x 790.
			wid = Screen.width*7/100;
			GUI.DrawTexture(new Rect(Screen.width-wid*3, Screen.height-wid, wid*3, wid), texButtSkip, ScaleMode.StretchToFill, true , 10);		
			// An invisible button drawn with myStyle over the texture's own rect catches the
			// click.
			if(GUI.Button(new Rect(Screen.width-wid*3, Screen.height-wid, wid*3, wid), "", myStyle)){
				StartCoroutine(gotoLevel(2));
			}
			// Each tutorial button is 4 wid wide but starts only 3.5 wid from the right edge, so
			// half a wid runs off screen. At 1000 wide, wid is 90, x is 685 and the button ends at
			// 1045.
			wid = Screen.width*9/100;
			GUI.DrawTexture(new Rect(Screen.width-wid*3.5f, Screen.height*0.1f-wid/2, wid*4, wid), texTutor1, ScaleMode.StretchToFill, true , 10);		
			if(GUI.Button(new Rect(Screen.width-wid*3.5f, Screen.height*0.1f-wid/2, wid*4, wid), "", myStyle)){
				tutPos = -10.9f;
				transform.Find("Tutorial").audio.Play();
			}			
			GUI.DrawTexture(new Rect(Screen.width-wid*3.5f, Screen.height*0.25f-wid/2, wid*4, wid), texTutor2, ScaleMode.StretchToFill, true , 10);		
			if(GUI.Button(new Rect(Screen.width-wid*3.5f, Screen.height*0.25f-wid/2, wid*4, wid), "", myStyle)){
				tutPos = -1.2f;
				transform.Find("Tutorial").audio.Play();
			}			
			GUI.DrawTexture(new Rect(Screen.width-wid*3.5f, Screen.height*0.4f-wid/2, wid*4, wid), texTutor3, ScaleMode.StretchToFill, true , 10);		
			if(GUI.Button(new Rect(Screen.width-wid*3.5f, Screen.height*0.4f-wid/2, wid*4, wid), "", myStyle)){
				tutPos = 8.3f;
				transform.Find("Tutorial").audio.Play();
			}			
			GUI.DrawTexture(new Rect(Screen.width-wid*3.5f, Screen.height*0.55f-wid/2, wid*4, wid), texTutor4, ScaleMode.StretchToFill, true , 10);		
			if(GUI.Button(new Rect(Screen.width-wid*3.5f, Screen.height*0.55f-wid/2, wid*4, wid), "", myStyle)){
				tutPos = 18;
				transform.Find("Tutorial").audio.Play();
			}			
			GUI.DrawTexture(new Rect(Screen.width-wid*3.5f, Screen.height*0.7f-wid/2, wid*4, wid), texTutor5, ScaleMode.StretchToFill, true , 10);		
			if(GUI.Button(new Rect(Screen.width-wid*3.5f, Screen.height*0.7f-wid/2, wid*4, wid), "", myStyle)){
				tutPos = 27.6f;
				transform.Find("Tutorial").audio.Play();
			}			
		}		
	}

	void Update() {
    	LineRenderer lineRenderer = GetComponent<LineRenderer>();
	    
	    for(int i = 0 ; i < lengthOfLineRenderer ; i++){
	    	// Point i sits at height 0.5 + 0.2i, so heights run from 0.5 to 4.3 at i = 19. Its x
	    	// swings within 0.5 of 2.5, and adding Time.time shifts the phase so the wave travels.
	    	Vector3 point = new Vector3(Mathf.Sin(i+Time.time)/2,i*0.2f+0.5f,0); 
	    	point.x += 2.5f;
    		lineRenderer.SetPosition(i,point);
    	}
    	Vector3 localPos = transform.Find("Tutorial").localPosition;
    	localPos.y = tutPos;
    	transform.Find("Tutorial").localPosition = localPos;
    }
    
	/// <summary>
	/// Turns on the Loading renderer, which also hides the OnGUI buttons. The scene at build index
	/// page is loaded only after the next fixed-update step.
	/// </summary>
	IEnumerator gotoLevel(int page) {
		transform.Find("Loading").renderer.enabled = true;
		yield return new WaitForFixedUpdate();
		Application.LoadLevel(page);
	}	
}
