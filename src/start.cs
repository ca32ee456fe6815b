using UnityEngine;

/// <summary>
/// Title screen: a full-screen invisible button begins a new game and loads the scene named "Mission".
/// </summary>
public class start : MonoBehaviour {
	public GUIStyle myStyle;
	
	//Use this for initialization
	public virtual void Start () {
		
	}
	
	//Update is called once per frame
	public virtual void Update () {	
	}
	
	public virtual void OnGUI () {
		//change the sceen
		if(GUI.Button (new Rect (0, 0, Screen.width, Screen.height), "", myStyle)) { class_handler.Reset(); Application.LoadLevel("Mission"); }
	}
}
