/*
 * End-of-stage results screen. Start applies the saved mute setting, adds stage × 20 × scoreStar
 * to the stored credit, and lights one star per point of scoreStar, up to five. OnGUI offers a
 * next button and a main button, and either one starts gotoLevel. gotoLevel sets loading, waits
 * one second and loads a scene by index. While loading is set, OnGUI hides the buttons, shows the
 * loading-tagged object and silences audio.
 */
using UnityEngine;
using System.Collections;

public class score : MonoBehaviour {
	
	public Texture texButtMain;
	public Texture texButtNext;
	public Texture starON;
	public GUIStyle myStyle;
	public bool loading = false;
	// Use this for initialization
	public virtual void Start () {
		if(PlayerPrefs.GetInt("volume_off")==0) {
			AudioListener.pause=false;
			AudioListener.volume=1;
		} else {
			AudioListener.pause=true;
			AudioListener.volume=0;
		}
		Transform star1=transform.Find("Star1");
		Transform star2=transform.Find("Star2");
		Transform star3=transform.Find("Star3");
		Transform star4=transform.Find("Star4");
		Transform star5=transform.Find("Star5");
		
		Transform txtScore=transform.Find("txtScore");
		float hit=0f;
		hit=PlayerPrefs.GetFloat("scoreStar");
		((TextMesh)txtScore.GetComponent(typeof(TextMesh))).text="REWARD +$ "+(PlayerPrefs.GetFloat("stage")*20*hit);
		// The reward is added each time Start runs. For example, stage 3 with scoreStar 4 adds
		// 3*20*4 = 240.
		PlayerPrefs.SetFloat("credit",PlayerPrefs.GetFloat("credit")+(PlayerPrefs.GetFloat("stage")*20*hit));
		// Star n lights when hit exceeds n-1, so hit 2.5 lights three stars and hit 0 lights none.
		if(hit>0.0f) star1.renderer.material.mainTexture=starON;
		if(hit>1.0f) star2.renderer.material.mainTexture=starON;
		if(hit>2.0f) star3.renderer.material.mainTexture=starON;
		if(hit>3.0f) star4.renderer.material.mainTexture=starON;
		if(hit>4.0f) star5.renderer.material.mainTexture=starON;
	}
	
	public virtual void OnGUI () {
		if(loading==false) {
			int btnsize=(Screen.width*7)/100;
			//screen show
			GUI.DrawTexture(new Rect(Screen.width-btnsize*3,Screen.height-btnsize,btnsize*3,btnsize), texButtNext,ScaleMode.StretchToFill, true, 10.0f);
			
			//change the sceen
			if(GUI.Button(new Rect(Screen.width-btnsize*3,Screen.height-btnsize,btnsize*3, btnsize), "" , myStyle)) {
				// Scene 4 is loaded and win is set to 1 only when all seven stageNstar values
				// equal exactly 5; otherwise scene 2 is loaded.
				if(PlayerPrefs.GetFloat("stage1star")==5 && PlayerPrefs.GetFloat("stage2star")==5 && PlayerPrefs.GetFloat("stage3star")==5 && PlayerPrefs.GetFloat("stage4star")==5 && PlayerPrefs.GetFloat("stage5star")==5 && PlayerPrefs.GetFloat("stage6star")==5 && PlayerPrefs.GetFloat("stage7star")==5 ) {
					StartCoroutine(gotoLevel(4));
					PlayerPrefs.SetFloat("win",1);
				}
				else {
					StartCoroutine(gotoLevel(2));
				}
			}
			
			GUI.DrawTexture(new Rect(0,Screen.height-btnsize,btnsize*3,btnsize), texButtMain,ScaleMode.StretchToFill, true, 10.0f);
			//change the sceen
			if(GUI.Button(new Rect(0,Screen.height-btnsize,btnsize*3, btnsize), "" , myStyle)) {
				StartCoroutine(gotoLevel(1));
			}
		}
		GameObject gload = GameObject.FindWithTag("loading");
		if(loading==false) {
			gload.renderer.enabled=false;
		} else {
			gload.renderer.enabled=true;
			AudioListener.pause=true;
			AudioListener.volume=0;
		}

	}

	
	
	/// <summary>
	/// loading is set before the wait, so the buttons vanish at once and no second press can start
	/// another load during that second.
	/// </summary>
	public virtual IEnumerator gotoLevel(int page) {
		loading=true;
		yield return new WaitForSeconds(1);
		Application.LoadLevel(page);
	}
}
