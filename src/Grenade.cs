/*
 * Two seconds after starting, sets health to 0 on every zombie or dog component whose collider is
 * within radius, hides the child Area's renderer, spawns the Explode resource two units higher and
 * destroys itself at end of frame. Until then OnGUI draws a tag icon above it while Area is
 * visible, and Update keeps Area level and at world height 1.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Grenade : MonoBehaviour
{
	public Texture texTagSmokeBomb;
	
	public float radius = 5f;
	private Transform cPos;
	private Transform area;
	
	private GameObject gcamera;
	
	public virtual IEnumerator Start ()
	{
		gcamera = GameObject.FindWithTag ("MainCamera");
	
		cPos = transform;
		area = transform.Find("Area");
		
		yield return new WaitForSeconds(2f);
		
		AreaDamageEnemies(transform.position, radius);
		
		area.renderer.enabled = false;
		transform.position = new Vector3(transform.position.x, transform.position.y+2, transform.position.z);
		
		Instantiate(Resources.Load("Explode"), transform.position, Quaternion.identity);
		
		yield return new WaitForEndOfFrame();
		Destroy(gameObject);
	}
	
	public virtual void OnGUI ()
	{
		if(Time.timeScale <= 0) return;
		
		var screenPos = gcamera.camera.WorldToScreenPoint(new Vector3(cPos.position.x, cPos.position.y+1, cPos.position.z));
		// WorldToScreenPoint measures y up from the bottom while GUI measures down from the top,
		// so y is flipped.
		screenPos.y = Screen.height - screenPos.y;

		if (screenPos.z > 0)
		{
			// Icon is 5% of screen width in integer pixels, e.g. 48 on a 960-pixel screen.
			var size = (Screen.width * 5/100);
			if(area.renderer.enabled == true)
				GUI.DrawTexture(new Rect(screenPos.x - (size / 2), screenPos.y - (size / 2), size, size), texTagSmokeBomb, ScaleMode.StretchToFill, true, 10);
		}
	}
	
	public virtual void Update ()
	{
		var angles = area.eulerAngles;
		angles.x = 0;
		area.eulerAngles = angles;
		angles = area.eulerAngles;
		angles.z = 0;
		area.eulerAngles = angles;
		
		area.transform.localPosition = Vector3.zero;
		var pos = area.transform.position;
		pos.y = 1;
		area.transform.position = pos;
	}
	
	public virtual void AreaDamageEnemies (Vector3 location, float radius)
	{
        Collider[] hitColliders = Physics.OverlapSphere(location, radius);
        foreach (var hit in hitColliders) {
             if(hit.GetComponent(typeof(zombie))) ((zombie)hit.GetComponent(typeof(zombie))).health = 0; 
             if(hit.GetComponent(typeof(dog))) ((dog)hit.GetComponent(typeof(dog))).health = 0; 
             
        }
    }
}
