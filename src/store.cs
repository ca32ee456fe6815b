/*
 * Shop screen controller. Start applies the mute setting, raises ammo to at least 50 and grants
 * 100 credit once, using first_give as the marker. FixedUpdate shows the credit on the child text
 * and wipes all PlayerPrefs when reset is ticked. OnGUI offers next, buy and main buttons that
 * each go through gotoLevel. The sale buttons also read loading and hide while it is set.
 */
using UnityEngine;
using System.Collections;

public class store : MonoBehaviour {
	
	public bool loading = false;
	public bool reset = false;
	public Texture texButtNext;
	public Texture texButtMain;
	public Texture texButtBuy;
	public GUIStyle myStyle;
	
	// Use this for initialization
	public virtual void Start () {
		if(PlayerPrefs.GetInt("volume_off")==0) {
			AudioListener.pause=false;
			AudioListener.volume=1;
		} else {
			AudioListener.pause=true;
			AudioListener.volume=0;
		}
		//check some equip
		if(PlayerPrefs.GetFloat("ammo")<50) PlayerPrefs.SetFloat("ammo",50);
	
		//first give when first use
		if(PlayerPrefs.GetFloat("first_give")==0) {
			PlayerPrefs.SetFloat("credit",100);
			PlayerPrefs.SetFloat("first_give",100);
		}
	}
	
	public virtual void FixedUpdate (){
		//view credit
		Transform txtCredit=transform.Find("credit");
		((TextMesh)txtCredit.GetComponent(typeof(TextMesh))).text="$"+PlayerPrefs.GetFloat("credit");
		float credit = PlayerPrefs.GetFloat("credit");
		
		// DeleteAll clears every saved value, credit and progress included. reset is cleared so
		// the wipe runs once, and first_give goes back to 0, so the next Start grants credit
		// again.
		if(reset==true) {
			PlayerPrefs.DeleteAll();
			reset = false;
		}
		
	}
	
	////--- gui ------------
	public virtual void OnGUI () {
		if(loading==false) {
			int btnsize=(Screen.width*7)/100;
			//screen show
			GUI.DrawTexture(new Rect(Screen.width-btnsize*3,Screen.height-btnsize,btnsize*3,btnsize), texButtNext,ScaleMode.StretchToFill, true, 10.0f);
			
			//change the sceen
			if(GUI.Button(new Rect(Screen.width-btnsize*3,Screen.height-btnsize,btnsize*3, btnsize), "" , myStyle)) {
				// The float stage is cast to int, so stage 3 loads scene 11.
				StartCoroutine(gotoLevel((int)PlayerPrefs.GetFloat("stage")+8));
			}
			
			//screen show
			GUI.DrawTexture(new Rect(Screen.width-btnsize*3,Screen.height-btnsize*2.2f,btnsize*3,btnsize), texButtBuy,ScaleMode.StretchToFill, true, 10.0f);

			//change the sceen
			if(GUI.Button(new Rect(Screen.width-btnsize*3,Screen.height-btnsize*2.2f,btnsize*3, btnsize), "" , myStyle)) {
				StartCoroutine(gotoLevel(6));
			}

			GUI.DrawTexture(new Rect(0,Screen.height-btnsize,btnsize*3,btnsize), texButtMain,ScaleMode.StretchToFill, true, 10.0f);
			//change the sceen
			if(GUI.Button(new Rect(0,Screen.height-btnsize,btnsize*3, btnsize), "" , myStyle)) {
				StartCoroutine(gotoLevel(2));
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
