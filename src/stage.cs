/*
 * Level-select tile for stage ns. Start gives a locked tile the parent film's closed texture,
 * resets the camera's select loading flag, and lights stars from stageNstar. OnGUI shows a button
 * only when select is not loading and the film's two touch x values are less than 10 apart, so a
 * drag does not pick a tile. Pressing an unlocked tile saves the stage and loads scene 5; pressing
 * a locked one plays the parent's sound.
 */
using UnityEngine;
using System.Collections;

public class stage : MonoBehaviour {
	public float ns;
	public GUIStyle myStyle;
	public Texture starON;
	private GameObject gcamera;
	// Use this for initialization
	public virtual void Start () {
		gcamera = GameObject.FindWithTag("MainCamera");
		// A tile is open when ns is at most unlock+1, so with unlock 2, tiles 1 to 3 are open and
		// tile 4 is locked.
		if(ns>PlayerPrefs.GetFloat("unlock")+1) renderer.material.mainTexture=((film)transform.parent.GetComponent(typeof(film))).texClose;
		GameObject gc = GameObject.FindWithTag("MainCamera");
		GameObject gload = GameObject.FindWithTag("loading");
		gload.renderer.enabled=false;
		((select)gc.GetComponent(typeof(select))).loading=false;
		Transform star1=transform.Find("Star1");
		Transform star2=transform.Find("Star2");
		Transform star3=transform.Find("Star3");
		Transform star4=transform.Find("Star4");
		Transform star5=transform.Find("Star5");

		// The key is built from ns, so ns 3 reads stage3star.
		float hit=PlayerPrefs.GetFloat("stage"+ns+"star");
		if(hit>0.0f) star1.renderer.material.mainTexture=starON;
		if(hit>1.0f) star2.renderer.material.mainTexture=starON;
		if(hit>2.0f) star3.renderer.material.mainTexture=starON;
		if(hit>3.0f) star4.renderer.material.mainTexture=starON;
		if(hit>4.0f) star5.renderer.material.mainTexture=starON;
	}
	
	public virtual void OnGUI () {
		Vector3 pos=gcamera.camera.WorldToScreenPoint(transform.position);
		
		pos.y = Screen.height - pos.y;
		// Touch1 and Touch2 come from the root's film component. A gap of 10 or more in x hides
		// the buttons.
		float x1=((film)transform.root.GetComponent(typeof(film))).Touch1.x-((film)transform.root.GetComponent(typeof(film))).Touch2.x;
		if(((select)gcamera.GetComponent(typeof(select))).loading==false && Mathf.Abs(x1)<10) {
			
			int btnsize=(Screen.width*20)/100;
			
			//change the sceen
			if(GUI.Button(new Rect (pos.x-btnsize/2, pos.y-btnsize/2,btnsize,btnsize), "" , myStyle)) {
				if(ns<=PlayerPrefs.GetFloat("unlock")+1) StartCoroutine(gotoLevel((int)ns));
				else transform.parent.audio.Play();
			}
		}
		GameObject gload = GameObject.FindWithTag("loading");
		if(((select)gcamera.GetComponent(typeof(select))).loading==false) {
			gload.renderer.enabled=false;
		} else {
			gload.renderer.enabled=true;
			AudioListener.pause=true;
			AudioListener.volume=0;
		}
		
	}
	
	public virtual IEnumerator gotoLevel(int level) {
	
		GameObject gcamera = GameObject.FindWithTag("MainCamera");
		((select)gcamera.GetComponent(typeof(select))).loading=true;
		yield return new WaitForSeconds(1);
		PlayerPrefs.SetFloat("stage", level);
		// The level is saved as stage, and scene 5 is loaded whatever the level.
		Application.LoadLevel(5);
	}
}
