/*
 * Animates an object's entrance and exit with scale and rotation. Start waits for the end of the
 * first frame, records the original scale, turns the tween on if any tag pair matches PlayerPrefs,
 * and then lowers life by one each second while enabled. Update runs OnEnter while life is nonzero
 * and OnExit once it reaches 0, and keeps the scale at zero while disabled. Each *Act field is 0
 * when that effect is off, 1 while its first phase runs and 2 in its second phase; Reset sets
 * selected effects back to 1 and clears the timers.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class class_tween : MonoBehaviour {
	
	public bool enable;
	public bool repeat;
	public string[] enableOnTag;
	public float[] enableOnTagId;
	public float speed = 2;
	public float life;
	public bool enterZoomIn = true;
	public bool enterRotate;
	public bool enterShow;
	public bool exitZoomOut = true;
	public bool exitZoomIn;
	public bool exitHide;
	private float startTime;
	private float endTime;
	private float enterZoomInAct;
	private float enterRotateAct;
	private float enterShowAct;
	private float exitHideAct;
	private float exitZoomOutAct;
	private float exitZoomInAct;
	private Vector3 oriScale;
	
	public void Reset(){
		if(enterZoomIn) enterZoomInAct = 1;
		if(exitZoomOut) exitZoomOutAct = 1;
		if(enterRotate) enterRotateAct = 1;
		if(exitZoomIn) exitZoomInAct = 1;
		if(enterShow) enterShowAct = 1;
		if(exitHide) exitHideAct = 1;
		startTime = 0;
		endTime = 0;
	}
	
	public void Show(){
		enable = true;
		// life -1 never counts down, so the object stays in its entrance state.
		life = -1;
	    Reset();
	}
	
	public void Hide(){
		enable = false;
	}
	
	public IEnumerator Start () {
		yield return new WaitForEndOfFrame();
		oriScale = transform.localScale;
		for (int i = 0;i < enableOnTag.Length;i++){
		    if(PlayerPrefs.GetFloat(enableOnTag[i]) == enableOnTagId[i]) enable = true;
		}
	    Reset();
	    // A life of 0 means no limit and becomes -1.
	    if(life == 0) life = -1;
	    // loop each 1 sec to check intime life time and also tag controler
	    while(true){
	    	if(life > 0 && enable == true){ life--; }
	    	yield return new WaitForSeconds(1);
	    }
	}
	
	public void Update () {
		if(enable){		
			// Same as life != 0.
			if(life != 0 || life < 0) OnEnter();
			else OnExit();
		}else{
			// Objects whose starting scale is zero are left untouched.
			if(oriScale != Vector3.zero) transform.localScale = Vector3.zero;
		}
	}
	
	public void OnEnter(){
		if(startTime == 0) startTime = Time.time;
		if(enterShowAct == 1){
			transform.localScale = new Vector3(1,1,1);
			enterShowAct = 2;
		}
		if(enterRotateAct == 1){
			// eulerAngles reads back within 0–360, so the spin ends at 330 or more and snaps to 0.
			transform.eulerAngles = Vector3.Lerp(Vector3.zero, new Vector3(0, 0, 360), (Time.time-startTime) * speed);
			if(transform.eulerAngles.z >= 330){
				enterRotateAct = 2;
				Vector3 eulerAngles = transform.eulerAngles;
				eulerAngles.z = 0;
				transform.eulerAngles = eulerAngles;
			}
		}
		if(enterZoomInAct == 1){
			// Overshoots toward 1.2× and switches at 1.15×: with speed 2 that takes about 0.48 s.
			// The settle back to oriScale then runs five times faster, in 0.1 s.
			transform.localScale = Vector3.Lerp(Vector3.zero, Vector3.Scale(oriScale, new Vector3(1.2f, 1.2f, 1.2f)), (Time.time-startTime) * speed);
			if(transform.localScale.x >= oriScale.x * 1.15f){
				enterZoomInAct = 2; 
				startTime = Time.time;
			}
		}
		if(enterZoomInAct == 2){
			transform.localScale = Vector3.Lerp(Vector3.Scale(oriScale, new Vector3(1.2f, 1.2f, 1.2f)), oriScale, (Time.time-startTime) * speed * 5);
		}
	}
	
	public void OnExit(){
		if(endTime == 0) endTime = Time.time;
		if(exitZoomOutAct == 1){
			transform.localScale = Vector3.Lerp(oriScale, Vector3.Scale(oriScale, new Vector3(1.2f, 1.2f, 1.2f)), (Time.time-endTime) * speed * 5);
			if(transform.localScale.x >= oriScale.x * 1.15f){
				exitZoomOutAct = 2; 
				endTime = Time.time;
			}
		}
		if(exitZoomOutAct == 2){
			transform.localScale = Vector3.Lerp(Vector3.Scale(oriScale, new Vector3(1.2f, 1.2f, 1.2f)), Vector3.zero, (Time.time-endTime) * speed);
			// Repeat restarts once the scale is back down to the original.
			if(transform.localScale.x <= oriScale.x && repeat){
				Reset();
			}
		}
		if(exitZoomInAct == 1){
			transform.localScale = Vector3.Lerp(oriScale, Vector3.Scale(oriScale, new Vector3(1.2f, 1.2f, 1.2f)), (Time.time-endTime) * speed);
			if(transform.localScale.x >= oriScale.x * 1.15f){
				exitZoomInAct = 2; 
				startTime = Time.time;
			}
		}
		if(exitZoomInAct == 2){
			transform.localScale = Vector3.Lerp(Vector3.Scale(oriScale, new Vector3(1.2f, 1.2f, 1.2f)), oriScale, (Time.time-startTime) * speed * 5);
			if(transform.localScale.x <= oriScale.x+0.05f){
				// Sets life to -1 so the next Update runs OnEnter again, and re-arms the zoom-in
				// exit.
				life = -1;
				exitZoomInAct = 1;
				endTime = 0;
			}
		}
		if(exitHideAct == 1){
			// Runs every frame while exiting, keeping the scale at zero and re-arming the effects.
			transform.localScale = new Vector3(0,0,0);
			Reset();
		}
	}
}
