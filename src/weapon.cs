/*
 * Runs a first-person gun across three paths that share the parent's rest depth wPos, the
 * crosshair size targetFocus and the shot timer nextFire. Update eases the weapon's parent toward
 * a relaxed or aiming x offset, toggled with T, and moves the main camera toward a matching depth.
 * It also slides the parent forward again after recoil. OnGUI draws the fire button, fires at most
 * once per fireRate when the Interaction flags or the F key call for it, and raycasts to pick and
 * size the crosshair. shoot applies recoil, casts the same ray, and acts on whatever it hits by
 * tag or component.
 */
using System;
using UnityEngine;

[Serializable]
public class weapon : MonoBehaviour
{
	/// <summary>
	/// M4 and M16 fire while Interaction.shoot is set, MK12 only on Interaction.shootOnce; shoot
	/// also uses these flags to add damage.
	/// </summary>
	public bool typeM16;
	public bool typeM4;
	public bool typeMK12;
	public bool targetToggle;
	public GUIStyle myStyle;
	public Texture texShoot;
	public Texture texMode;
	public Texture texTarget;
	public Texture texRelax;
	public Texture texHitMark;
	public Texture texHitInfect;
	public Texture texHitInfect2;
	/// <summary>
	/// Start overwrites both offsets with 0.07 and -0.1, so values set in the inspector do not
	/// survive.
	/// </summary>
	public float wRelax;
	public float wTarget;
	/// <summary>
	/// Rest local z of the parent, captured in Start; recoil pushes the parent below it and Update
	/// steps it back.
	/// </summary>
	public float wPos;
	public float fireRate = 0.5f; 
	public GameObject blood;
	public GameObject blood1;
	public GameObject blood2;
	public GameObject blood3;
	public GameObject blood4;
	public GameObject bloodFall;
	public GameObject spark;
	/// <summary>
	/// Time.time after which the next shot may fire.
	/// </summary>
	private float nextFire = 0.0f; 
	/// <summary>
	/// Camera's starting local z; aiming moves the camera to this value plus 0.15.
	/// </summary>
	private float wCamera;
	private Transform myTransform;
	private GameObject gcamera;	
	private flash myFlash;
	/// <summary>
	/// Crosshair width as a percent of screen width. It starts at 0, grows toward 10 while idle and
	/// shrinks toward 5 while firing.
	/// </summary>
	private float targetFocus;
	
	void Start () {
		gcamera = GameObject.FindWithTag("MainCamera");
		// The parent must have a child named Flash carrying a flash component, or this lookup
		// fails.
		myFlash = transform.parent.Find("Flash").GetComponent<flash>();
		wRelax = 0.07f;
		wTarget = -0.1f;
		wCamera = gcamera.transform.localPosition.z;
		myTransform = transform;
		Vector3 startPos = myTransform.parent.localPosition;
		startPos.x = wRelax;
		myTransform.parent.localPosition = startPos;
   		wPos = myTransform.parent.localPosition.z;
	}
	
	void Update () {
	    GameObject player = GameObject.FindWithTag("Player");
		// Recoil recovery at 0.02 per frame with no snap. From wPos - 0.07 it takes four frames
		// and can end about 0.01 past wPos.
		if(myTransform.parent.localPosition.z < wPos){
			Vector3 pos = myTransform.parent.localPosition;
			pos.z += 0.02f;
			myTransform.parent.localPosition = pos;
		}
		if(Input.GetKeyDown(KeyCode.T)){
			if(targetToggle){
	    		targetToggle = false;
	    		// global:: is needed because the local variable player hides the player type name
	    		// here. Look speed drops to 0.3 while aiming and returns to 2 when relaxed.
	    		player.GetComponent<global::player>().speedLook = 2;
	    	}else{
	    		targetToggle = true;
	    		player.GetComponent<global::player>().speedLook = 0.3f;

	    	}
	    }
		// The parent moves at most 0.01 per frame and never snaps to the target, so going from
		// 0.07 to -0.1 takes about 17 frames.
		if(targetToggle){
			if(transform.parent.localPosition.x > wTarget){
				Vector3 pos = transform.parent.localPosition;
				pos.x -= 0.01f;
				transform.parent.localPosition = pos;
			}
			if(transform.parent.localPosition.x < wTarget){
				Vector3 pos = transform.parent.localPosition;
				pos.x += 0.01f;
				transform.parent.localPosition = pos;
			}
			// Aiming pushes the camera 0.15 forward in 0.01 steps, about 15 frames.
			if(gcamera.transform.localPosition.z < wCamera+0.15f){
				Vector3 pos = gcamera.transform.localPosition;
				pos.z += 0.01f;
				gcamera.transform.localPosition = pos;
			}
			if(gcamera.transform.localPosition.z > wCamera+0.15f){
				Vector3 pos = gcamera.transform.localPosition;
				pos.z -= 0.01f;
				gcamera.transform.localPosition = pos;
			}
		}else if(targetToggle == false){
			// The same stepping as when aiming, but toward the relaxed offset and the camera's
			// starting depth.
			if(transform.parent.localPosition.x > wRelax){
				Vector3 pos = transform.parent.localPosition;
				pos.x -= 0.01f;
				transform.parent.localPosition = pos;
			}
			if(transform.parent.localPosition.x < wRelax){
				Vector3 pos = transform.parent.localPosition;
				pos.x += 0.01f;
				transform.parent.localPosition = pos;
			}
			if(gcamera.transform.localPosition.z < wCamera){
				Vector3 pos = gcamera.transform.localPosition;
				pos.z += 0.01f;
				gcamera.transform.localPosition = pos;
			}
			if(gcamera.transform.localPosition.z > wCamera){
				Vector3 pos = gcamera.transform.localPosition;
				pos.z -= 0.01f;
				gcamera.transform.localPosition = pos;
			}
		}	    
	}
	
	void OnGUI () {
		// Fire button is a square 15% of screen width across, centred at 85% of the width and 60%
		// of the height.
		int wid = Screen.width*15/100;
		GUI.DrawTexture(new Rect(Screen.width*0.85f-wid/2,Screen.height*0.6f-wid/2, wid, wid), texShoot, ScaleMode.StretchToFill, true, 10);
        // Holding F fires regardless of weapon type or Interaction flags.
        if((Interaction.shoot && typeM4) || (Interaction.shoot && typeM16) || (Interaction.shootOnce && typeMK12) || Input.GetKey (KeyCode.F)){
            // Setting the shared flag makes the crosshair wobble and audio checks later in this
            // call treat the frame as firing, including MK12 and F-key shots.
            Interaction.shoot = true;
            // OnGUI runs for several GUI events per frame; this gate keeps firing to one shot per
            // fireRate. With 0.5 and a shot at 3.0 s, the next is allowed after 3.5 s.
            if(Time.time > nextFire){
                nextFire = Time.time + fireRate;
	            shoot();
				// bulletUsed counts every shot fired, while bulletHit is counted in shoot only for
				// hits.
				class_handler.bulletUsed += 1;
				myFlash.OnFlash();
				Instantiate(Resources.Load("SoundShoot"));
            }
            // The voice child's audio loops while firing is held and stops as soon as it is not.
            if(!transform.FindChild("voice").audio.isPlaying) transform.FindChild("voice").audio.Play();      
        }else transform.FindChild("voice").audio.Stop();     
        if((Interaction.shoot && typeM4) || (Interaction.shoot && typeM16) || (Interaction.shootOnce && typeMK12) || Input.GetKey (KeyCode.F)){
	        // Steps by 0.3 per GUI event rather than per frame. From 10, the crosshair reaches 5
	        // after about 17 events.
	        if(targetFocus > 5) targetFocus -= 0.3f;
		}else if(targetFocus < 10) targetFocus += 0.3f;
		// For example, a focus of 10 on a 1000-pixel-wide screen gives a 100-pixel crosshair.
		wid = (int)(Screen.width*targetFocus/100);
		// While the game is paused with timeScale 0, no crosshair is drawn.
		if(Time.timeScale > 0){		
			RaycastHit hit;   
			if (Physics.Raycast (transform.position, transform.forward, out hit)) {
		        float distance = hit.distance;
		        Vector3 point = gcamera.camera.WorldToScreenPoint(hit.point);
	            // Screen points have their origin at the bottom, GUI rects at the top, hence the
	            // flip.
	            point.y = Screen.height - point.y ;

		        // Over a target tag, the crosshair pulses by up to 1% of the screen width while
		        // not firing. This object's audio loops while hovering a target without firing.
		        if(hit.transform.gameObject.tag == "zombie" ||
					hit.transform.gameObject.tag == "head" ||
					hit.transform.gameObject.tag == "dog" ||
					hit.transform.gameObject.tag == "tool"){
					if(!Interaction.shoot) wid = (int)(Screen.width*(targetFocus + Mathf.Sin(Time.time*20))/100);
			        // Dividing by 1.95 centres the crosshair slightly right of and below the true
			        // centre, about 513 on a 1000-wide screen.
			        GUI.DrawTexture(new Rect(Screen.width/1.95f-wid/2,Screen.height/1.95f-wid/2, wid, wid), texHitInfect2, ScaleMode.StretchToFill, true, 10);
					if(Interaction.shoot) audio.Stop();
					else if(!audio.isPlaying) audio.Play();
				}else{
					GUI.DrawTexture(new Rect(Screen.width/1.95f-wid/2,Screen.height/1.95f-wid/2, wid, wid), texHitInfect, ScaleMode.StretchToFill, true, 10);
					audio.Stop();
				}
				LineRenderer lineRenderer = GetComponent<LineRenderer>();		       		
				// Stretches point 0 of the LineRenderer to five times the hit distance; a hit 4
				// units away gives z = 20.
				lineRenderer.SetPosition(0,new Vector3(0,0,distance*5));			    
	        }else{		
				// When the ray hits nothing, the plain crosshair is drawn and the hover audio
				// stops.
				GUI.DrawTexture(new Rect(Screen.width/1.95f-wid/2,Screen.height/1.95f-wid/2, wid, wid), texHitInfect, ScaleMode.StretchToFill, true, 10);
				audio.Stop();
			}
		}
	}    
    void shoot(){
	    GameObject obj = null; 
	    GameObject bloodPrefab = null;
	    // The blood prefab is chosen by thresholds on a random value between 0 and 1.
	    float hitR = UnityEngine.Random.value;
	    if(hitR >0) bloodPrefab = blood1;
	    if(hitR > 1) bloodPrefab = blood2;
	    if(hitR > 2) bloodPrefab = blood3;
	    if(hitR > 3) bloodPrefab = blood4;
		if(hitR > 5) bloodPrefab = blood;
        RaycastHit hit;   
        
        // Snapping to rest before pulling back 0.07 keeps rapid shots from stacking recoil past
        // 0.07.
        Vector3 restPos = transform.parent.localPosition;
        restPos.z = wPos;
        transform.parent.localPosition = restPos;
        Vector3 recoilPos = transform.parent.localPosition;
        recoilPos.z -= 0.07f;
        transform.parent.localPosition = recoilPos;
		// Same ray as the OnGUI crosshair: from the weapon along its forward axis.
		if(Physics.Raycast (transform.position, transform.forward, out hit)){
	        float distance = hit.distance;
	        if(hit.transform.gameObject.tag == "head"){
				class_handler.bulletHit += 1;
				obj = (GameObject)Instantiate (bloodPrefab, hit.transform.position, Quaternion.identity);
				// A headshot kills outright, and only a zombie still alive is marked hit and
				// headshot. The zombie component is read from the hit object's root.
				if(hit.transform.root.gameObject.GetComponent<zombie>().health > 0){
					hit.transform.root.gameObject.GetComponent<zombie>().hit = true;
					hit.transform.root.gameObject.GetComponent<zombie>().health = 0;
					hit.transform.root.gameObject.GetComponent<zombie>().headshot = true;
				}
	        }else if(hit.transform.gameObject.tag == "zombie"){
				// Blood is spawned at the hit point and a blood-fall effect at the hit object.
				class_handler.bulletHit += 1;
				obj = (GameObject)Instantiate (bloodPrefab, hit.point, Quaternion.identity);
				obj = (GameObject)Instantiate (bloodFall, hit.transform.position, Quaternion.identity);
				if(hit.transform.root.gameObject.GetComponent<zombie>().health > 0){
					// Damage is 20 for M4, 40 for M16 and 120 for MK12, and health is clamped at
					// 0. The alive check reads the root's zombie, but damage goes to the hit
					// object's own zombie component, so the collider must carry one.
					hit.transform.gameObject.GetComponent<zombie>().health -= 20 + (typeM16 ? 20 : 0) + (typeMK12 ? 100 : 0) ;
					if(hit.transform.gameObject.GetComponent<zombie>().health < 0) hit.transform.gameObject.GetComponent<zombie>().health = 0;
					hit.transform.gameObject.GetComponent<zombie>().hit = true;
				}
	        }else{
	        	// A dog hit kills outright. Because the dog tag is not laser, a dog hit also falls
	        	// into the else branch below, getting a spark, a push and the component checks.
	        	if(hit.transform.gameObject.tag == "dog"){
					class_handler.bulletHit += 1;
					obj = (GameObject)Instantiate (bloodPrefab, hit.point, Quaternion.identity);
					obj = (GameObject)Instantiate (bloodFall, hit.transform.position, Quaternion.identity);
					if(hit.transform.root.gameObject.GetComponent<dog>().health > 0){
						hit.transform.gameObject.GetComponent<dog>().health = 0;
						hit.transform.gameObject.GetComponent<dog>().hit = true;
					}
	        	}
		        // A laser hit shows the Electro Cut message and destroys the hit object's
		        // grandparent.
		        if(hit.transform.gameObject.tag == "laser") { 
		        	StartCoroutine(GameObject.FindWithTag("info").GetComponent<info>().show("Electro Cut"));
		        	Destroy(hit.transform.parent.transform.parent.gameObject);
		        }
		        else{
					obj = (GameObject)Instantiate (spark, hit.point, Quaternion.identity);
					// The push is a fixed world force of (-500, -500, -500) at the object's
					// position, whatever the shot direction.
					if(hit.transform.gameObject.rigidbody)
		                hit.transform.gameObject.rigidbody.AddForceAtPosition(-new Vector3(500,500,500), hit.transform.position);
		             if(hit.transform.gameObject.GetComponent<zombieWeapon>()){
			         	class_handler.bulletHit += 1;
						// Weapon hits deal 10 for M4, 30 for M16 and 100 for MK12, and each counts
						// as a hit.
						StartCoroutine(hit.transform.gameObject.GetComponent<zombieWeapon>().hit( (typeM4 ? 10 : 0) + (typeM16 ? 30 : 0) + (typeMK12 ? 100 : 0) ));
			         }
			         // A crate breaks only once, guarded by its hit flag; a mouse reacts only
			         // while its animation is enabled.
			         if(hit.transform.gameObject.GetComponent<crate>() && !hit.transform.gameObject.GetComponent<crate>().hit) hit.transform.gameObject.GetComponent<crate>().StartCoroutine(hit.transform.gameObject.GetComponent<crate>().Break());
			         if(hit.transform.gameObject.GetComponent<mouse>() && hit.transform.gameObject.GetComponent<mouse>().animation.enabled) hit.transform.gameObject.GetComponent<mouse>().StartCoroutine(hit.transform.gameObject.GetComponent<mouse>().Hit());
			         if(hit.transform.gameObject.GetComponent<infect>()) hit.transform.gameObject.GetComponent<infect>().Release();
		        }
	        }
	    }
    }     
}
