/*
 * Turns a pickup into credit once the player comes within 5 units. Each frame it pins itself 1.2
 * units above the sibling Cube. Hit adds the amount to both the saved and live credit, hides the
 * pickup, and destroys the parent a second later.
 */
using UnityEngine;
using System.Collections;
//itemTake
[System.Serializable]
public class itemTake : MonoBehaviour {
	public float amount = 1;
	public bool taken;
	
	public virtual void  Update (){
		GameObject gp=GameObject.FindWithTag("Player");
		float distance=Vector3.Distance(gp.transform.position,transform.position);
		if(distance<5 && !taken){ 
			// Setting taken first stops later frames from starting Hit again during the one-second
			// wait before destruction.
			taken=true;
			StartCoroutine(Hit());
		}
			
	    Vector3 posY = transform.position;
	    // The three axis steps together place this at the Cube's position plus 1.2 in y.
	    posY.y = transform.parent.transform.Find("Cube").transform.position.y+1.2f;
	    
	    
	    transform.position = posY;
	
	    Vector3 posX = transform.position;
	    posX.x = transform.parent.transform.Find("Cube").transform.position.x;
	    transform.position = posX;	    
	    
	    Vector3 posZ = transform.position;
	    posZ.z = transform.parent.transform.Find("Cube").transform.position.z;
	    transform.position = posZ;
	}
	
	public virtual IEnumerator  Hit (){
		StartCoroutine((GameObject.FindWithTag("info").GetComponent(typeof(info)) as info).show("Receive $"+amount));
	 	PlayerPrefs.SetFloat("credit", PlayerPrefs.GetFloat("credit")+amount);
		GameObject gc = GameObject.FindWithTag("GameController");
		(gc.GetComponent(typeof(game)) as game).credit=(gc.GetComponent(typeof(game)) as game).credit+amount;
		audio.Play();
		renderer.enabled=false;
		transform.parent.Find("Cube").renderer.enabled=false;
		yield return new WaitForSeconds (1);
		// Destroying the parent also removes this object.
		Object.Destroy(transform.parent.gameObject);
	}
}
