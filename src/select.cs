/*
 * Level-select screen controller that applies the saved mute setting and draws a bottom-left
 * button that starts gotoLevel(1). Its loading flag is also read and set by the stage tiles, so
 * the loading overlay and muting follow any load started on this screen.
 */
using UnityEngine;
using System.Collections;

public class select : MonoBehaviour {
	
	public Texture texButtMain;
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
		}
	
	public virtual void OnGUI () {
		if(loading==false) {
			// Buttons scale with screen width: at 1000 px wide, btnsize is 70, so the button is
			// 210 px wide and 70 px tall.
			int btnsize=(Screen.width*7)/100;
			//screen show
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
	
	public virtual IEnumerator gotoLevel(int page) {
		loading=true;
		yield return new WaitForSeconds(1);
		Application.LoadLevel(page);
	}
}
