/*
 * Puts a grenade button on screen and throws grenades while stock lasts. A click plays the sound,
 * pulls the hand back, spawns a prefab with a relative force, and lowers stock. The button image
 * is imageGrenade[stock], so the array needs stock+1 entries, and the button only acts while
 * timeScale is above 0.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class control_grenade : MonoBehaviour {
	
	public GameObject grenadePrefab;
	public GameObject grenadeShowOff;
	public GameObject hand;
	public Texture[] imageGrenade;
	
	public float stock;
	
	public Vector3 force = new Vector3(0, 100, 300);
	public GUIStyle myStyle;
	
	private Vector3 oriPos;
	
	public void Start(){
		oriPos = hand.transform.localPosition;
	}
	
	public void Grenade () {
		if(stock > 0){
			GameObject grenade = (GameObject)Instantiate(grenadePrefab, transform.position, transform.rotation);
			grenade.rigidbody.AddRelativeForce( force.x, force.y, force.z );
			stock--;
		}
		if(stock <= 0) Destroy(grenadeShowOff);
	}
	
	public void OnGUI () {
		// Integer math: 1024*15/100 = 153 px.
		int wid = Screen.width*15/100;
        if (GUI.Button(new Rect(Screen.width*0.85f-wid/2, Screen.height*0.6f-wid/2, wid, wid), imageGrenade[(int)stock], myStyle) && Time.timeScale > 0) {
            audio.Play();
            StartCoroutine(AnimateHand());
            Grenade();
        }
	}
	
	public IEnumerator AnimateHand() {
		// Pulls the hand 3 units back on z and returns it 0.1 per frame, about 30 frames.
		float count = 3;
	    while (count > 0) {
	       hand.transform.localPosition = new Vector3(
	       												hand.transform.localPosition.x, 
	       												hand.transform.localPosition.y, 
	       												oriPos.z - count
	       											);
	        count -= 0.1f;
	        yield return new WaitForEndOfFrame();
	    }
	    hand.transform.localPosition = oriPos;
	}
}
