/*
 * Smoke bomb that lives for ten seconds. Every physics step it sets blind on each zombie collider
 * within 5 units. OnGUI draws a marker icon one unit above the bomb, and Update keeps the Area
 * child level.
 */
using UnityEngine;
using System.Collections;

public class smokebomb : MonoBehaviour {
	
	private GameObject gc;
	private GameObject gcamera;
	public Texture texTagSmokeBomb;
	private Transform cPos;
	private Transform area;
	
	// Use this for initialization
	public virtual IEnumerator Start () {
		gc = GameObject.FindWithTag("GameController");
		gcamera = GameObject.FindWithTag("MainCamera");
		cPos=transform;
		area = transform.Find("Area");
		
		// Start is a coroutine: after caching references it waits 10 s and then destroys the bomb,
		// which ends the blinding.
		yield return new WaitForSeconds (10);
		Destroy(gameObject);
	}
	
	////draw
	public virtual void OnGUI () {
		Vector3 pos=gcamera.camera.WorldToScreenPoint(new Vector3(cPos.position.x,cPos.position.y+1,cPos.position.z));
		pos.y = Screen.height - pos.y;
		
		
		// Draws only when the point is in front of the camera, that is, at positive depth.
		if(pos.z>0){
			//draw image
			int size=5*Screen.width/100;
			GUI.DrawTexture(new Rect(pos.x-size/2,pos.y-size/2,size,size), texTagSmokeBomb,ScaleMode.StretchToFill, true, 10.0f);
		}
	}
	
	// Fixed update
	public virtual void FixedUpdate(){
		AreaDamageEnemies(transform.position, 5.0f);
	}
	
	
	// Update is called once per frame
	public virtual void Update () {
		// Zeroing the x and z angles leaves only the y rotation, so the Area child stays flat
		// however the bomb tilts.
		Vector3 newAngles = area.eulerAngles;
		newAngles.x = 0;
		area.eulerAngles = newAngles;
		newAngles = area.eulerAngles;
		newAngles.z = 0;
		area.eulerAngles = newAngles;
	}

	public virtual void AreaDamageEnemies(Vector3 location, float radius) {
		Collider[] objectsInRange = Physics.OverlapSphere(location, radius);
		foreach (Collider col in objectsInRange)
		{
			// blind is only ever set to true here; nothing in this class clears it.
			if ((zombie)col.GetComponent(typeof(zombie))){
				((zombie)col.GetComponent(typeof(zombie))).blind=true;
			}
		}
	}
}
