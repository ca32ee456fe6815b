/*
 * Draws an on-screen button over this object and, when it is pressed, uses or reports the item
 * named by type. Health packs add 30 health capped at 100 and smoke bombs spawn a thrown grenade;
 * each use lowers the count stored in PlayerPrefs. The button press nudges the object right and
 * Update eases it back, giving a pressed look. The parent's audio plays on every press.
 */
using UnityEngine;
using System.Collections;
//item
[System.Serializable]
public class item : MonoBehaviour {
    public string type;
	public GUIStyle myStyle;  //define style
	private float posx;
	private Transform myTransform;
	private GameObject gcamera;

	
	public virtual void  Start (){
		myTransform=transform;
		gcamera = GameObject.FindWithTag("MainCamera");
		posx=myTransform.localPosition.x;
	}
	
	public virtual void  OnGUI (){
		    Vector3 titlePos=gcamera.camera.WorldToScreenPoint(myTransform.position); 
		    titlePos.y=Screen.height-titlePos.y;
			// The button side is 10% of screen width; the y flip converts the bottom-left screen
			// origin to GUI's top-left.
			int btnsize=Screen.width*10/100;
			if(GUI.Button(new Rect(titlePos.x-btnsize/2, titlePos.y-btnsize/2, btnsize, btnsize),"", myStyle))
		    {   
		        GameObject gp = GameObject.FindWithTag("Player");
		        Vector3 pos = transform.localPosition;
		        // Update pulls this back at 0.005 per frame, so the nudge lasts about six frames.
		        pos.x += 0.03f;
		        transform.localPosition = pos;		
		    	// The empty-stock checks come before the use blocks, so a press that spends the
		    	// last item does not also show the empty message.
		    	if(type=="smokebomb" && PlayerPrefs.GetFloat(type)<=0)StartCoroutine((GameObject.FindWithTag("info").GetComponent(typeof(info)) as info).show("No Grenade")); 
			    if(type=="health" && PlayerPrefs.GetFloat(type)<=0)StartCoroutine((GameObject.FindWithTag("info").GetComponent(typeof(info)) as info).show("No Health Pack")); 
			    if(type=="clover")StartCoroutine((GameObject.FindWithTag("info").GetComponent(typeof(info)) as info).show("Auto Revive")); 
			    if(type=="kill")StartCoroutine((GameObject.FindWithTag("info").GetComponent(typeof(info)) as info).show("Auto License")); 
			    if(type=="health" && PlayerPrefs.GetFloat(type)>0)
			    {
			     	(gp.GetComponent(typeof(player)) as player).health+=30;
			    	if((gp.GetComponent(typeof(player)) as player).health>100)(gp.GetComponent(typeof(player)) as player).health=100;
			    	PlayerPrefs.SetFloat(type, PlayerPrefs.GetFloat(type)-1);
			    	StartCoroutine((GameObject.FindWithTag("info").GetComponent(typeof(info)) as info).show("+30% to Health"));
			    }
			    if(type=="smokebomb" && PlayerPrefs.GetFloat(type)>0)
			    {
			        GameObject bomb=Instantiate (Resources.Load("SmokeBomb"),transform.position, transform.rotation) as GameObject;
			        StartCoroutine(AnimateHand());
			        Physics.IgnoreCollision(bomb.collider, gp.collider);
			    	// The force is relative to the spawned bomb's rotation, which is copied from
			    	// this object.
			    	bomb.rigidbody.AddRelativeForce(0,100,500);
			    	PlayerPrefs.SetFloat(type, PlayerPrefs.GetFloat(type)-1);
			    	StartCoroutine((GameObject.FindWithTag("info").GetComponent(typeof(info)) as info).show("Grenade -1"));
			    }
		        transform.parent.audio.Play();
		    }
	}
	
	public virtual IEnumerator  AnimateHand (){
		// Hides the hand plane for one second while the grenade is thrown.
		transform.root.Find("m4a1/Plane01").renderer.enabled=false;
		yield return new WaitForSeconds (1);
		transform.root.Find("m4a1/Plane01").renderer.enabled=true;
	}
	
	public virtual void  Update (){
		if(myTransform.localPosition.x>posx){
			Vector3 pos = myTransform.localPosition;
			pos.x -= 0.005f;
			myTransform.localPosition = pos;
		}
		else{
	        Vector3 pos = myTransform.localPosition;
	        pos.x = posx;
	        myTransform.localPosition = pos;
	    }
	}
	
	public virtual IEnumerator  gotoLevel ( int level  ){
		(transform.root.GetComponent(typeof(select)) as select).loading=true;
		yield return new WaitForSeconds (1);
		PlayerPrefs.SetFloat("stage",level);
		// The scene index is level plus 4, e.g. level 1 loads scene 5.
		Application.LoadLevel(level+4);
	}
}
