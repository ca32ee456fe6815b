/*
 * Each spawner runs one endless coroutine. Every Interval seconds plus a frame, it counts the
 * objects tagged Tag and may add a clone at a random x and z within Radius of itself. Spawners
 * whose Target is tagged dog first raise themselves one unit.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Spawns Target repeatedly while fewer than Limit objects with Tag exist.
/// </summary>
public class spawn : MonoBehaviour {
	
	public GameObject Target;
	public string Tag;
	public float Interval;
	public float Radius;
	public int Limit;
	
	public spawn() {
		Tag = "zombie";
		Limit = 1;
	}
	
	// Use this for initialization
	public virtual IEnumerator Start () {
		// Seeds Unity's shared random generator with the current UTC second, a value from 0 to 59.
		Random.seed=System.DateTime.UtcNow.Second;
		
		if(Target.tag=="dog") {
			Vector3 newPos = transform.position;
			newPos.y = transform.position.y+1;
			transform.position = newPos;
		}
		GameObject clone = null;
		while (true) {
			int count=0;
			// The count covers every object with Tag in the scene, not only this spawner's clones,
			// so several spawners with the same Tag share one Limit.
			foreach(GameObject g in GameObject.FindGameObjectsWithTag(Tag)) count++;
			if (Target && count<Limit) { 
				clone = Instantiate(Target,new Vector3(transform.position.x+Random.Range(-Radius/2,Radius/2),transform.position.y,transform.position.z+Random.Range(-Radius/2,Radius/2)),Quaternion.identity) as GameObject; 
				Vector3 newPos1 = clone.transform.position;
				// The final x and z are independent offsets in [-Radius, Radius], which covers a
				// square 2×Radius wide, while the green gizmo draws a sphere.
				newPos1.x = transform.position.x + Random.Range(-Radius, Radius);
				clone.transform.position = newPos1;

				Vector3 newPos2 = clone.transform.position;
				newPos2.z = transform.position.z+ Random.Range(-Radius, Radius);
				clone.transform.position = newPos2;
			}
			yield return new WaitForSeconds (Interval);
			// The extra end-of-frame wait means that even an Interval of 0 spawns at most once per
			// frame.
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
