/*
 * Marks an infection spot on a zombie. On waking it climbs the parent chain to the zombie-tagged
 * ancestor and raises that zombie's infect count. Each frame it tints itself by its hit level and,
 * while the zombie lives and the player is near, draws a detection icon over itself. Release
 * spends one hit level per call and shrinks the spot, and once none remain it lowers the count and
 * destroys the spot.
 */
using UnityEngine;

[System.Serializable]
public class infect : MonoBehaviour {
public float hit = 0;
public bool found = false;
public string nameit;
public Transform obj;
private Texture texDetect;
private GameObject gc;
private GameObject gp;
private GameObject gcamera;
private zombie myZombie;
private Transform myTransform;
	
	public virtual void  Awake (){
		gcamera = GameObject.FindWithTag("MainCamera");
	    gc = GameObject.FindWithTag("GameController");
	    texDetect = (gc.GetComponent(typeof(game)) as game).texDetect;
	    gp = GameObject.FindWithTag("Player");
	    float a = 0;
	    obj = transform.parent; 
	    // Stops at the first zombie-tagged ancestor or after 20 steps up; nameit keeps the tag of
	    // the last ancestor reached.
	    while(obj.gameObject.tag!="zombie" && a < 20){
			obj=obj.parent;
			nameit=obj.gameObject.tag;
			a += 1;
		}
		found=true;
		(obj.GetComponent(typeof(zombie)) as zombie).infect+=1;
		myZombie= obj.GetComponent(typeof(zombie)) as zombie;
		myTransform=transform;
	}
	
	public virtual void  Update (){
		Color PColor = new Color();
		if(hit==0)PColor=new Color(1f,0.3f,0.2f);
		if(hit==1)PColor=new Color(0,0.5f,0);
		if(hit==2)PColor=new Color(0.2f,0,0.5f);
        renderer.material.SetColor("_TintColor",PColor);	
        if((obj.GetComponent(typeof(zombie)) as zombie).health<0) transform.collider.enabled = false;
	}
	
	
	public virtual void  OnGUI (){
		 float dist=Vector3.Distance(gp.transform.position,myTransform.position);
		 
		 if(myZombie.health>0 && Time.time>1 && dist<20){
			 Vector3 titlePos=gcamera.camera.WorldToScreenPoint(myTransform.position); 
			    titlePos.y=Screen.height-titlePos.y;
				// The icon is a square 15% of screen width, e.g. 192 pixels on a 1280-wide screen,
				// centred on the projected point; z>0 skips points behind the camera.
				int size=Screen.width*15/100;
				if(titlePos.z>0) GUI.DrawTexture(new Rect(titlePos.x-size/2,titlePos.y-size/2,size,size),texDetect,ScaleMode.StretchToFill,true,10.0f);
		 }
	}
	
	public virtual void  Release (){
		// Starting at hit 2, two calls shrink the spot twice and the third destroys it.
		if(hit>0){
			hit-=1;
			(obj.GetComponent(typeof(zombie)) as zombie).hit=true;
			(obj.GetComponent(typeof(zombie)) as zombie).angry=true;
			transform.localScale=transform.localScale-new Vector3(0.002f,0.002f,0.002f);
		}
		else{
			(obj.GetComponent(typeof(zombie)) as zombie).hit=true;
			(obj.GetComponent(typeof(zombie)) as zombie).infect-=1;
			if((obj.GetComponent(typeof(zombie)) as zombie).infect<0) (obj.GetComponent(typeof(zombie)) as zombie).infect=0;
			(obj.GetComponent(typeof(zombie)) as zombie).angry=true;
			Object.Destroy(gameObject);
		}
	}
}
