/*
 * Shrinks a bar's x scale from full to zero over timeCalc seconds while keeping its left edge
 * fixed, checking once per second, then loads the Success level. With scale 4 at 5 of 10 seconds,
 * the width is 2 and the center sits 1 unit left.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class counter : MonoBehaviour {
	
	public Vector3 position;
    public Vector3 scale;
    public float startTime;
    public float timeCalc;
    
	public IEnumerator Start () {
	    position = transform.localPosition;
	    scale = transform.localScale;
	 	startTime = Time.time;
		while(true){
			Vector3 newScale = transform.localScale;
			newScale.x = Mathf.Clamp(timeCalc - (Time.time - startTime), 0, timeCalc) / timeCalc * scale.x;
			transform.localScale = newScale;
			Vector3 newPosition = transform.localPosition;
	        newPosition.x = position.x - scale.x/2 + transform.localScale.x/2;
			transform.localPosition = newPosition;
			if(Time.time - startTime > timeCalc) Application.LoadLevel("Success");
			yield return new WaitForSeconds( 1 );
		}
	}
	
	public void Update () {
	}
}
