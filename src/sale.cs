/*
 * Store item button that writes the chosen item to PlayerPrefs and plays a press nudge. Each OnGUI
 * draws an invisible button over the item's screen position and hides it while the root store
 * component is loading. A press stores the item's details under the sale_* keys, copies the item's
 * picture onto the msg-tagged object and starts that object's showMsg coroutine. The press also
 * shifts the item 0.5 units left, and FixedUpdate slides it back to the x it had at Start.
 */
using UnityEngine;
using System.Collections;

public class sale : MonoBehaviour {

	public float price;
	public string product;
	public string type;
	public string desc;
	public float nos;
	public GUIStyle myStyle;
	/// <summary>
	/// Resting x recorded in Start; FixedUpdate returns the item here after each press nudge.
	/// </summary>
	private float posx;
	public bool single = false;
	
	// Use this for initialization
	public virtual void Start () {
		posx=transform.position.x;
		if(transform.Find("tick")) transform.Find("tick").renderer.enabled=false;
		// The label shows the float saved under the key named by type, and OnGUI refreshes it
		// every frame.
		if(transform.Find("nos")) ((TextMesh)transform.Find("nos").GetComponent(typeof(TextMesh))).text=""+PlayerPrefs.GetFloat (type);
	}
	
	public virtual void OnGUI () {
		//view pos from camera
		GameObject gcamera = GameObject.FindWithTag("MainCamera");
		GameObject gmsg = GameObject.FindWithTag("msg");
		Vector3 pos=gcamera.camera.WorldToScreenPoint(transform.position);
		// WorldToScreenPoint measures y from the bottom, while GUI rects measure from the top, so
		// y is flipped.
		pos.y = Screen.height - pos.y;

		if(((store)transform.root.GetComponent(typeof(store))).loading==false) {
			int btnsize=(Screen.width*10)/100;
			//change the sceen
			if(GUI.Button(new Rect (pos.x-btnsize/2, pos.y-btnsize/2,btnsize,btnsize), "" , myStyle)) {
				// A press is ignored unless the msg object's x is at most 14.
				if(gmsg.transform.position.x<=14) {
					PlayerPrefs.SetString("sale_product" ,product);
					PlayerPrefs.SetString("sale_type",type);
					PlayerPrefs.SetFloat("sale_price",price);
					PlayerPrefs.SetString("sale_desc",desc);
					PlayerPrefs.SetFloat("sale_nos",nos);
					if(single) {
						PlayerPrefs.SetFloat("single",1);
						}
					else {
						PlayerPrefs.SetFloat("single",0);
						}
					gmsg.transform.Find("pic").renderer.material.mainTexture=transform.Find("pic").renderer.material.mainTexture;
					StartCoroutine(((msg)gmsg.GetComponent(typeof(msg))).showMsg(desc));
					Vector3 newPos = transform.position;
					newPos.x = transform.position.x-0.5f;
					transform.position = newPos;
					transform.parent.audio.Play();
				}
			}

			if(single) {
				//update tick
				if(PlayerPrefs.GetFloat(product)>0) transform.Find("tick").renderer.enabled=true;
				else transform.Find("tick").renderer.enabled=false;

			}
			//update nos
			if(transform.Find("nos")) ((TextMesh)transform.Find("nos").GetComponent(typeof(TextMesh))).text=""+PlayerPrefs.GetFloat (type);

		}
	}
	
	public virtual void FixedUpdate () {
		// Moves right at 4 units per second until it reaches posx, then snaps to posx exactly. For
		// example, a 0.5 nudge takes about 0.125 s to undo.
		if(transform.position.x<posx) transform.Translate( Vector3.right * Time.deltaTime * 4);
		else {
			Vector3 newPos = transform.position;
			newPos.x = posx;
			transform.position = newPos;
		}
	}
	
	public virtual IEnumerator gotoLevel(int level) {
		((select)transform.root.GetComponent(typeof(select))).loading=true;
		yield return new WaitForSeconds(1);
		PlayerPrefs.SetFloat("stage", level);
		// Loads scene index level+4, so level 2 loads scene 6.
		Application.LoadLevel(level+4);
	}
}
