/*
 * Endless bomb dropper. Unlike spawn it has no count limit: every Interval seconds plus a frame it
 * places a Target clone at a random x and z near itself and plays its own audio.
 */
using UnityEngine;
using System.Collections;

public class spawn_bomb : MonoBehaviour {
	
	public GameObject Target;
	public float Interval;
	public float Radius;
	
	// Use this for initialization
	public virtual IEnumerator Start () {
		GameObject clone = null;
		while (true) {
			// With no Target the drop is skipped but the loop keeps waiting and checking.
			if (Target) { 
				clone = Instantiate(Target,new Vector3(transform.position.x+Random.Range(-Radius/2,Radius/2),transform.position.y,transform.position.z+Random.Range(-Radius/2,Radius/2)),Quaternion.identity) as GameObject; 
				Vector3 newPos1 = clone.transform.position;
				newPos1.x = transform.position.x + Random.Range(-Radius, Radius);
				clone.transform.position = newPos1;
				
				Vector3 newPos2 = clone.transform.position;
				// Each axis is offset on its own, so Radius 4 puts x and z anywhere from -4 to +4
				// around the dropper.
				newPos2.z = transform.position.z+ Random.Range(-Radius, Radius);
				clone.transform.position = newPos2;
				
				transform.audio.Play();
			}
			yield return new WaitForSeconds (Interval);
			yield return new WaitForEndOfFrame ();
		}
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
	}
	public virtual void OnDrawGizmos() {
		Gizmos.color = new Color(1,0,0,0.5f);
		Gizmos.DrawSphere(transform.position, 2);
		
		Gizmos.color = new Color(0,1,0,0.5f);
		Gizmos.DrawSphere(transform.position, Radius);
	}
}
