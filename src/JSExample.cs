/*
 * Draws a two-column grid of IMGUI buttons that post text, or text plus a screenshot, to four
 * social services through EasySocial, and logs the result each service reports. Every button first
 * asks EasySocial whether posting is possible and logs a hint instead of posting when it is not.
 * Result handlers are attached in OnEnable and detached in OnDisable, so they only fire while the
 * component is enabled.
 */
using UnityEngine;

[System.Serializable]
public class JSExample : MonoBehaviour {

	public virtual void Start (){
	}
	
	public virtual void Update (){
	}
	
	public virtual void OnEnable (){
		// Each handler is removed in OnDisable with the same method group; without that removal a
		// disabled or destroyed component would stay subscribed to EasySocial's static events.
		EasySocial.facebookPostEvent += FacebookEvent;
		EasySocial.twitterPostEvent += TwitterEvent;
		EasySocial.sinaWeiboPostEvent += SWEvent;
		EasySocial.tencentWeiboPostEvent += TWEvent;
	}
	
	public virtual void OnDisable (){
		EasySocial.facebookPostEvent -= FacebookEvent;
		EasySocial.twitterPostEvent -= TwitterEvent;
		EasySocial.sinaWeiboPostEvent -= SWEvent;
		EasySocial.tencentWeiboPostEvent -= TWEvent;
	}
	
	public virtual void OnGUI (){
		// Each button takes half the screen width, with text-only posts in the left column and
		// screenshot posts in the right; row r starts at (height+gab)*r, so rows sit at y 0, 110,
		// 220 and 330.
		int width=Screen.width/2;
		int height=100;
		int gab=10;
		
		if(GUI.Button(new Rect(0,0,width,height),"Post text to twitter") ){
			if(EasySocial.CanPostToTwitter()){
				// The Twitter text post passes null for both the image path and the link; the
				// other text-only posts pass null only for the image.
				EasySocial.PostToTwitter("EasySocial post to twitter.",null,null);
			}
			else{
				Debug.Log("Cannot post to twitter. Check device settings");
			}
		}
		// The screenshot is saved under the name SS, and the same name is given to
		// CompletePathForScreenshot to get the file path sent with the post.
		if(GUI.Button(new Rect(width,0,width,height),"Post text + screenshot to twitter") ){
			if(EasySocial.CanPostToTwitter()){
				var name="SS" ;
				Application.CaptureScreenshot(name);
				var path=EasySocial.CompletePathForScreenshot(name);
				EasySocial.PostToTwitter("EasySocial post to twitter with screenshot.",path,"http://game-studio.example");
			}
			else{
				Debug.Log("Cannot post to twitter. Check device settings");
			}
		}
		
		
		if(GUI.Button(new Rect(0,height+gab,width,height),"Post text to facebook") ){
			if(EasySocial.CanPostToFacebook()){
				EasySocial.PostToFacebook("EasySocial post to facebook.",null,"http://game-studio.example");
			}
			else{
				Debug.Log("Cannot post to facebook. Check device settings");
			}
		}
		if(GUI.Button(new Rect(width,height+gab,width,height),"Post text + screenshot to facebook") ){
			if(EasySocial.CanPostToFacebook()){
				var name="SS" ;
				Application.CaptureScreenshot(name);
				var path=EasySocial.CompletePathForScreenshot(name);
				EasySocial.PostToFacebook("EasySocial post to facebook with screenshot.",path,"http://game-studio.example");
			}
			else{
				Debug.Log("Cannot post to facebook. Check device settings");
			}
		}
		
		
		if(GUI.Button(new Rect(0,(height+gab)*2,width,height),"Post text to SinaWeibo") ){
			if(EasySocial.CanPostToSinaWeibo()){
				EasySocial.PostToSinaWeibo("EasySocial post to SinaWeibo.",null,"http://game-studio.example");
			}
			else{
				Debug.Log("Cannot post to SinaWeibo. Check device settings");
			}
		}
		if(GUI.Button(new Rect(width,(height+gab)*2,width,height),"Post text + screenshot to SinaWeibo") ){
			if(EasySocial.CanPostToSinaWeibo()){
				var name="SS" ;
				Application.CaptureScreenshot(name);
				var path=EasySocial.CompletePathForScreenshot(name);
				EasySocial.PostToSinaWeibo("EasySocial post to SinaWeibo with screenshot.",path,"http://game-studio.example");
			}
			else{
				Debug.Log("Cannot post to SinaWeibo. Check device settings");
			}
		}
		
		
		if(GUI.Button(new Rect(0,(height+gab)*3,width,height),"Post text to TencentWeibo") ){
			if(EasySocial.CanPostToTencentWeibo()){
				EasySocial.PostToTencentWeibo("EasySocial post to TencetWeibo.",null,"http://game-studio.example");
			}
			else{
				Debug.Log("Cannot post to TencentWeibo. Check device settings");
			}
		}
		if(GUI.Button(new Rect(width,(height+gab)*3,width,height),"Post text + screenshot to TencentWeibo") ){
			if(EasySocial.CanPostToTencentWeibo()){
				var name="SS" ;
				Application.CaptureScreenshot(name);
				var path=EasySocial.CompletePathForScreenshot(name);
				EasySocial.PostToTencentWeibo("EasySocial post to TencentWeibo with screenshot.",path,"http://game-studio.example");
			}
			else{
				Debug.Log("Cannot post to TencentWeibo. Check device settings");
			}
		}
	}
	
	public virtual void FacebookEvent (SocialResult result){
		// The handlers only log the SocialResult and change no game state.
		Debug.Log("FB event result: " + result);
	}
	
	public virtual void TwitterEvent (SocialResult result){
		Debug.Log("twitter event result: " + result);
	}
	
	public virtual void SWEvent (SocialResult result){
		Debug.Log("SW event result: " + result);
	}
	
	public virtual void TWEvent (SocialResult result){
		Debug.Log("TW event result: " + result);
	}
	
	public virtual void Main (){
	}
}
