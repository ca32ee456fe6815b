/*
 * Demo IMGUI panel that spawns one of eleven effect prefabs at a fixed point on the world Y axis
 * each time its small button is clicked. The buttons carry no text; each one's tooltip names its
 * effect, and a bottom label shows the tooltip of the button under the pointer.
 */
using UnityEngine;


[System.Serializable]
public class SampleSceneGUI : MonoBehaviour {
	
	public GUISkin mySkin;
	
	public GameObject effect01;//Blood_Explosion
	public GameObject effect02;//Blood_FallDown
	public GameObject effect03;//Blood_Myst_Cone
	public GameObject effect04;//Blood_Myst_Sphere
	public GameObject effect05;//Blood_Object
	public GameObject effect06;//Blood_Splash_Cone
	public GameObject effect07;//Blood_Splash_Sphere
	public GameObject effect08;//Blood_Splash01
	public GameObject effect09;//Blood_Splash02
	public GameObject effect10;//Blood_Splash03
	public GameObject effect11;//Blood_Splash04
	
	public virtual void OnGUI (){
		// The skin is set before any control is drawn in this OnGUI pass so that it styles all of
		// them.
		GUI.skin = mySkin;
		GUI.Label(new Rect(70,10,200,30), "FT_BloodEffect_Vol01");
		
		// Buttons are 20 px squares on a 30 px grid: seven in the row at y 40, from x 10 to 190,
		// and four in the row at y 70.
		if(GUI.Button(new Rect(10,40,20,20), new GUIContent("", "Blood_Explosion")))
			Instantiate(effect01,new Vector3(0,1.1f,0),Quaternion.Euler(0,0,0));
		
		if(GUI.Button(new Rect(40,40,20,20), new GUIContent("", "Blood_FallDown")))
			Instantiate(effect02,new Vector3(0,2.1f,0),Quaternion.Euler(0,0,0));
		
		if(GUI.Button(new Rect(70,40,20,20), new GUIContent("", "Blood_Myst_Cone")))
			Instantiate(effect03,new Vector3(0,1.5f,0),Quaternion.Euler(0,0,0));
		
		if(GUI.Button(new Rect(100,40,20,20), new GUIContent("", "Blood_Myst_Sphere")))
			Instantiate(effect04,new Vector3(0,1.5f,0),Quaternion.Euler(0,0,0));
			
		// effect05 spawns at the origin, effect02 at 2.1, effect11 at 0.5, effect01 at 1.1 and the
		// rest at 1.5.
		if(GUI.Button(new Rect(130,40,20,20), new GUIContent("", "Blood_Object")))
			Instantiate(effect05,new Vector3(0,0,0),Quaternion.Euler(0,0,0));
		
		if(GUI.Button(new Rect(160,40,20,20), new GUIContent("", "Blood_Splash_Cone")))
			Instantiate(effect06,new Vector3(0,1.5f,0),Quaternion.Euler(0,0,0));
		
		if(GUI.Button(new Rect(190,40,20,20), new GUIContent("", "Blood_Splash_Sphere")))
			Instantiate(effect07,new Vector3(0,1.5f,0),Quaternion.Euler(0,0,0));
		
		if(GUI.Button(new Rect(10,70,20,20), new GUIContent("", "Blood_Splash01")))
			Instantiate(effect08,new Vector3(0,1.5f,0),Quaternion.Euler(0,0,0));
		
		if(GUI.Button(new Rect(40,70,20,20), new GUIContent("", "Blood_Splash02")))
			Instantiate(effect09,new Vector3(0,1.5f,0),Quaternion.Euler(0,0,0));
		
		if(GUI.Button(new Rect(70,70,20,20), new GUIContent("", "Blood_Splash03")))
			Instantiate(effect10,new Vector3(0,1.5f,0),Quaternion.Euler(0,0,0));
		
		if(GUI.Button(new Rect(100,70,20,20), new GUIContent("", "Blood_Splash04")))
			Instantiate(effect11,new Vector3(0,0.5f,0),Quaternion.Euler(0,0,0));
			
		// This label is drawn after the buttons so that GUI.tooltip already holds the hovered
		// button's text, and it sits in the bottom 30 px of the screen.
		GUI.Label(new Rect(10,Screen.height-30,200,30), GUI.tooltip);
			
	}
	
	public virtual void Main (){
	}
}
