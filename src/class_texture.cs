/*
 * Draws a GUITexture panel or button laid out in screen pixels and slides it on and off screen. It
 * shows while any strictTag/strictId pair matches its PlayerPrefs value, or always when strictTag
 * is empty. Start sets up audio, runs init for size and alignment, and places the panel off
 * screen. Each Update rescans the tags every waitForSecond seconds, runs init again, moves myPos
 * toward the on-screen or off-screen target, and writes it into pixelInset. OnGUI places an
 * invisible button on the same myPos/width/height rect; a click renames the root object, saves
 * PlayerPrefs, sends messages, opens a URL or loads a level.
 */
using UnityEngine;
using System;

[System.Serializable]
public class class_texture : MonoBehaviour {
	
	/// <summary>
	/// When true, Update puts dynamicNormal back each frame and switches to dynamicPush while a
	/// touch lies inside the rect.
	/// </summary>
	public bool @dynamic;
	public Texture dynamicNormal;
	public Texture dynamicPush;
	
	private bool push;
	private int pushId;
	
	
	/// <summary>
	/// Start destroys the object unless PlayerPrefs holds dontDestroyId under this key; an empty
	/// key skips the check.
	/// </summary>
	public string dontDestroyTag;
	public float dontDestroyId;
	/// <summary>
	/// texture[i] is shown when the PlayerPrefs float under strictTag[i] equals strictId[i];
	/// strictTag and strictId need at least texture.Length entries.
	/// </summary>
	public Texture[] texture;
	public string[] strictTag;
	public float[] strictId;
	
	/// <summary>
	/// Used as the z of the local position, which orders GUITextures when they overlap.
	/// </summary>
	public float depth;
	public bool mirror;
	
	/// <summary>
	/// Width as a percent of screen width; height follows the texture's aspect.
	/// </summary>
	public float sizePercent = 50;
	public bool fullscreen;
	
	/// <summary>
	/// Offsets are percents of screen size; init picks the iPhone pair when the aspect is above
	/// 1.4.
	/// </summary>
	public Vector2 offsetIpad;
	public Vector2 offsetIphone;
	public bool alignLeft;
	public bool alignRight;
	public bool alignTop;
	public bool alignBottom;
	
	public bool animateTop;
	public bool animateBottom;
	public bool animateRight;
	public bool animateLeft;
	public bool animateHide = true;
	public bool animateScale;
	
	/// <summary>
	/// A non-empty value enables the OnGUI button and touch handling, and becomes the root object's
	/// name on click.
	/// </summary>
	public string clickActivate;
	public string clickSaveTag;
	public float clickSaveId;
	public string clickSaveStrTag;
	public string clickSaveStrId;
	
	public string clickMessage;
	public GameObject clickMessageTarget;
	public string clickMessage1;
	public GameObject clickMessageTarget1;
	
	public string clickMessageStrTarget;
	public string clickMessageStrCall;
	
	public bool clickAnimated = true;
	public string clickBrowse;
	/// <summary>
	/// -1 means no level is loaded by index.
	/// </summary>
	public float clickLevel = -1;
	public string clickLevelText;
	
	public bool clickPause;
	public bool clickUnPause;
	
	public AudioClip audioAppear;
	public AudioClip audioClick;
	public float audioVolume = 1;
	
	public GUIStyle myStyle;
	
	public bool debug;
	private float debugTimer;
	
	/// <summary>
	/// Real-time seconds between tag rescans in Update.
	/// </summary>
	private float waitForSecond = 2;
    private float id;
    private float alignPos;
    private float alignPosY;
    private float height;
    private float width;
    private float offX;
    private float offY;
	private Vector2 myPos;
    private float aniClick = 0;
    private AudioSource myAudio;
    private bool audioOnStart = false;
	private bool audioOnClose = false;
    private bool texRefresh = false;
    private bool reachPos;
    private Texture theTexture;
    private float destroyTime;
    private bool destroyMe;
    /// <summary>
    /// Real time of the last rescan; setting it to -1 brings the next rescan forward.
    /// </summary>
    private float timeKeep;
    private float mySin;
   	private float temp = 0;
   	
   	private Rect myRect;
   	private bool show;
   	private string show_tag;
   	/// <summary>
   	/// scaleAni pulses up to 0.02 and back to 0 when animateScale is set, then animateScale turns
   	/// itself off.
   	/// </summary>
   	private float scaleAni = 0;
   	private bool scaleFlip;
   	private bool hide;
	
	public void Start () {
		// destroy if tag i this name does not match current scene id
		if(!String.IsNullOrEmpty(dontDestroyTag)){
			// A missing key reads as 0; Destroy only takes effect after this frame, so the rest of
			// Start still runs.
			if(PlayerPrefs.GetFloat(dontDestroyTag) != dontDestroyId){
				Destroy(this.gameObject);
			}
		}
		
		// audio source used for the appear and click sounds
		myAudio = gameObject.AddComponent<AudioSource>();
		myAudio.rolloffMode = AudioRolloffMode.Linear;
		// With linear rolloff and so large a minimum distance, the sounds play at full volume
		// wherever the camera is.
		myAudio.minDistance = 10000;
		myAudio.playOnAwake = false;
		myAudio.volume = audioVolume;
		
	    // place opening control to middle of the screen
	    this.transform.root.transform.position = Vector3.zero;
	    // deduct opening sequence
	    timeKeep -= waitForSecond;
	    // for click animation
	    aniClick = 0;
	    
	    // init must run before the start positions below because they read width, height, alignPos
	    // and offX.
	    init();
	    // share the hide animation setting with the child textures
	    meParent();
	    
	    // Starts just past the chosen edge; if several flags are set, the last matching line wins.
	    if(animateTop) myPos = new Vector2(alignPos+offX, -height);
	    if(animateBottom) myPos = new Vector2(alignPos+offX, Screen.height+height);
	    if(animateRight) myPos = new Vector2(Screen.width+width, offY);
	    if(animateLeft) myPos = new Vector2(-width, offY);
	}
	
	public void meParent(){
		// share hide animation setting
		foreach(Transform t in transform){
		 	if(t.gameObject.GetComponent<class_texture>()){
		      t.gameObject.GetComponent<class_texture>().animateHide = animateHide;
		    }
		}
	}
	
	public void init(){
	
		// generating scale animation
		if(animateScale){
			if(scaleFlip){
				scaleAni -= 0.01f;
				if(scaleAni <= 0){
					scaleFlip = false;
					animateScale = false;
				}
			}else{
				scaleAni += 0.01f;
				if(scaleAni >= 0.02f) scaleFlip = true;
			}
		}
		
	    // aspectRatio starts as a float so the division is not integer; 1136/640 = 1.775 uses the
	    // iPhone offsets, 1024/768 ≈ 1.33 the iPad ones.
	    float aspectRatio = Screen.width;
	    aspectRatio /= Screen.height;
	    
	    if(!fullscreen){
		    // The texture width cancels out, leaving Screen.width*sizePercent/100: 1024 wide at
		    // 50% gives 512, and a 256x128 texture then gets height 256.
		    width = Screen.width*(guiTexture.texture.width*sizePercent/100)/guiTexture.texture.width;
		    height = guiTexture.texture.height*width/guiTexture.texture.width;
	    }
	    
	    if(fullscreen){
	    	width = Screen.width;
		    height = Screen.height;
	    }
	    // scaleAni stays 0 except during the click pulse.
	    transform.localScale = new Vector3(scaleAni, scaleAni, scaleAni);
	    // auto offsetting based on screen aspect ratio
	    if(aspectRatio > 1.4f){
		    offX = Screen.width*offsetIphone.x/100;
		    offY = Screen.height*offsetIphone.y/100;
	    }else{
	    	offX = Screen.width*offsetIpad.x/100;
		    offY = Screen.height*offsetIpad.y/100;
	    }
	    
	    // Left overrides right because it is checked later; with neither, 1024 wide and width 512
	    // gives alignPos 256. alignPosY uses top-down GUI coordinates, and bottom overrides top.
	    if(alignRight) alignPos = Screen.width-width;
	    if(alignLeft) alignPos = 0;
	    if(!alignRight && !alignLeft) alignPos = Screen.width/2-width/2;
	    if(alignTop) alignPosY = 0;
	    if(alignBottom) alignPosY = Screen.height-height;
	    if(!alignTop && !alignBottom) alignPosY = Screen.height/2-height/2;
	}
	
	public void Update () {
	    // make size and position readjust after first cycle of opening
	    // we using first cycle to prepare in entire process for next cycle
	    if(Time.realtimeSinceStartup > timeKeep+waitForSecond){
	    	timeKeep = Time.realtimeSinceStartup;
	    	show = false;
	        for (int i = 0;i < texture.Length;i++){
	            // The last matching index wins, because later matches overwrite show_tag and the
	            // texture.
	            if(strictTag[i] != String.Empty && strictId[i] == PlayerPrefs.GetFloat(strictTag[i])){
		            show = true;
		            show_tag = strictTag[i];
		            guiTexture.texture = texture[i];
	            }
	        }           
	    }
	    
	    // With strict tags but no match, the panel hides.
	    if(strictTag.Length > 0){
		    if(show){
		    	destroyMe = false;
		    }else{
		    	destroyMe = true;
		    }
	    }else{
	    	destroyMe = false;
	    }
	    // Children nested deeper than one level show only while their direct parent's name equals
	    // the root's name, which OnGUI clicks change. This lets one button reveal the group named
	    // after its clickActivate.
	    if(transform.parent && transform.parent.name != transform.root.name){
	    	destroyMe = true;
	    }
	    
	    // Runs every frame so size and alignment follow resolution changes and the scale pulse
	    // advances.
	    init();
	    if(destroyMe){
	    	if(animateHide){
				if(animateTop){
					// Each frame covers 10% of the way to a point two sizes beyond the edge, and
					// hide is set within 2% of screen width, which is 20 px on a 1000 px screen.
					myPos = Vector2.Lerp(myPos, new Vector2(alignPos+offX, -height*2),0.1f);
					if(Vector2.Distance(myPos, new Vector2(alignPos+offX, -height*2)) < Screen.width*0.02f){ hide = true; }
				}
				if(animateBottom){
					myPos = Vector2.Lerp(myPos, new Vector2(alignPos+offX, Screen.height+height*2),0.1f);
					if(Vector2.Distance(myPos, new Vector2(alignPos+offX, Screen.height+height*2)) < Screen.width*0.02f){ hide = true; }
				}
				if(animateRight){
					myPos = Vector2.Lerp(myPos, new Vector2(Screen.width+width*2, offY+alignPosY),0.1f);
					if(Vector2.Distance(myPos, new Vector2(Screen.width+width*2, offY+alignPosY)) < Screen.width*0.02f){ hide = true; }
				}
				if(animateLeft){
					myPos = Vector2.Lerp(myPos, new Vector2(-width*2, offY+alignPosY),0.1f);
					if(Vector2.Distance(myPos, new Vector2(-width*2, offY+alignPosY)) < Screen.width*0.02f){ hide = true; }
				}
				if(!animateTop && !animateBottom && !animateRight && !animateLeft){
					myPos = new Vector2(alignPos+offX, -height*2);
					hide = true;
				}
			  
			}else{
			  	myPos = new Vector2(alignPos+offX, -height*2);
			  	hide = true;
			}
		    // Clearing these makes the next appearance replay its sound and force a rescan.
		    texRefresh = false;
			audioOnStart = false;
			// closing audio
			if(audioAppear != null && !audioOnClose){
				audioOnClose = true;
				myAudio.audio.clip = audioAppear;
				audio.Play();
			}
		}else{
			hide = false;
			// play audio
			audioOnClose = false;
			if(audioAppear != null && !audioOnStart){
				audioOnStart = true;
				myAudio.audio.clip = audioAppear;
				audio.Play();
			}
			// On the first frame of showing, timeKeep = -1 makes the next Update rescan once real
			// time passes 1 second.
			if(!texRefresh){ timeKeep = -1; texRefresh = true; }
			if(animateTop || animateBottom || animateRight || animateLeft){
				// Snaps the axis that does not slide, then covers half the remaining distance each
				// frame.
				if(animateRight || animateLeft) myPos = new Vector2(myPos.x, alignPosY+offY);
	            if(animateTop || animateBottom) myPos = new Vector2(alignPos+offX, myPos.y);
	            myPos = Vector2.Lerp(myPos, new Vector2(offX+alignPos, offY+alignPosY),0.5f);
			}else{
				myPos = new Vector2(alignPos+offX, alignPosY+offY);
			}
	    }
	    
	    // Viewport (0,1) is the top-left corner, so all placement comes from pixelInset measured
	    // from there.
	    transform.localPosition = new Vector3(0, 1, depth);
	    
	    if(mirror){
		    // myPos is top-down, so inset y is -y-height: y 100 with height 50 spans -150 to -100.
		    // Mirroring shifts x by width and uses a negative width to flip the image.
		    guiTexture.pixelInset = new Rect( myPos.x+mySin+width, -(myPos.y)-height, -width, height);
		}else{
			guiTexture.pixelInset = new Rect( myPos.x+mySin, -(myPos.y)-height, width, height);
		}
	    
	    if(clickActivate != String.Empty || @dynamic){
	    	if(@dynamic && guiTexture.texture == dynamicPush) guiTexture.texture = dynamicNormal;
	        foreach (Touch t in Input.touches){
	            if(ButtonTouch(t.position, myPos.x+mySin, myPos.y, width, height)){
	            	// Touch only sets the pause and press visuals; the other click actions run
	            	// through the OnGUI button.
	            	if(clickPause) Time.timeScale = 0;
	                // click animation
	                aniClick = 1;
	                if(@dynamic && guiTexture.texture == dynamicNormal) guiTexture.texture = dynamicPush;
	            }
	        }       
	    }
	    // aniClick climbs 0.05 per frame from 1 and stops at 2 or above.
	    if(aniClick > 0 && aniClick < 2 && clickAnimated && clickActivate != String.Empty){
	    	aniClick += 0.05f;
	    }
	    
	    // reachPos latches true the first time the panel comes within 2% of screen width of its
	    // target.
	    if(Vector2.Distance(myPos, new Vector2(alignPos+offX, alignPosY+offY)) < Screen.width*0.02f && !reachPos){
	    	reachPos = true;
	    }
	}
	
	public bool ButtonTouch(Vector3 pos, float x, float y, float width, float height){
	    // Touch y starts at the bottom, so Screen.height-pos.y turns it into the top-down y of
	    // myPos: on a 768 screen, touch y 700 becomes 68. Edges do not count because the
	    // comparisons are strict.
	    if(pos.x > x && pos.x < x+width && Screen.height-pos.y > y && Screen.height-pos.y < y+height){
	        // Touch within GUI area.
	        return true;
	    }else{
	        return false;
	    }
	}
	
	public void OnGUI(){
	    // use button if standalone or webplayer mode
	    if(clickActivate != String.Empty){
	        // Uses the same rect as the touch test and pixelInset, with no content; myStyle
	        // decides what, if anything, is drawn.
	        if(GUI.Button(new Rect(myPos.x+mySin, myPos.y, width, height),String.Empty,myStyle)){
	        	if(clickPause) Time.timeScale = 0;
	        	// you can unpause the game using this click action
	        	if(clickUnPause) Time.timeScale = 1;
	        	// send out notification of clicking
	            transform.root.name = clickActivate;
	            // save button id for further use
	            if(clickSaveTag != String.Empty) PlayerPrefs.SetFloat(clickSaveTag, clickSaveId);
	            if(clickSaveStrTag != String.Empty) PlayerPrefs.SetString(clickSaveStrTag, clickSaveStrId);
	            // clicking function send out message to another gameobject
	            if (!String.IsNullOrEmpty (clickMessage)) clickMessageTarget.SendMessage(clickMessage);
	            if (!String.IsNullOrEmpty (clickMessage1)) clickMessageTarget1.SendMessage(clickMessage1);
	            
	            if (!String.IsNullOrEmpty (clickMessageStrCall)) GameObject.FindWithTag(clickMessageStrTarget).SendMessage(clickMessageStrCall);
	            
	            // reset animation
	            aniClick = 0;
	            mySin = 0;
	            // open a link
	            if(clickBrowse != String.Empty) Application.OpenURL(clickBrowse);
	            // load level
	            if(clickLevel != -1) Application.LoadLevel((int)clickLevel);
	            if(!String.IsNullOrEmpty(clickLevelText)) Application.LoadLevel(clickLevelText);
	            
		          // scale animation
	            aniClick = 1;
	            // Starts the scale pulse that init runs on the next frames.
	            animateScale = true;
	            // click audio
	            if( audio != null && audioClick != null && !audio.isPlaying){
	                myAudio.audio.clip = audioClick;
	                audio.Play();
	            }
	        }
	    }
	    
	    // DEBUG
	    if(debug && Time.realtimeSinceStartup > debugTimer+1){
	    	debugTimer = Time.realtimeSinceStartup;
	    	Debug.Log("texture_display.js : OnGUI is on");
	    }
	}
}
