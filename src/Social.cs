/*
 * Posts a randomly chosen promotional message to Facebook and rewards a successful post with
 * health stored in PlayerPrefs. Result handlers are attached in OnEnable and removed in OnDisable;
 * only the Facebook result changes state, and the others just log.
 */
using UnityEngine;

[System.Serializable]
public class Social : MonoBehaviour {

	public virtual void Start (){
	}
	
	public virtual void Update (){
	}
	
	public virtual void OnEnable (){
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
	
	public virtual void PostFacebook (){

		// Later checks overwrite earlier ones, so the highest threshold not above rand wins,
		// giving ten bands 0.1 wide; for example rand 0.45 passes 0.4 but not 0.5 and picks the
		// fifth message, and 1.0 falls in the last band.
		var rand = Random.value;
		string text_message = null;
		
		if(rand >= 0)
			text_message = "This Zombie game is amazing! I get it for FREE!";
		if(rand >= 0.1f)
			text_message = "Zombie action pack, don't miss this Free game on iTunes";
		if(rand >= 0.2f)
			text_message = "Among the best Zombie game i have played, download now for FREE!!";
		if(rand >= 0.3f)
			text_message = "The best Zombie game ever. Worth to play and its FREE";
		if(rand >= 0.4f)
			text_message = "I love to play this game so much and its FREE";
		if(rand >= 0.5f)
			text_message = "This game really challenge my skill, try it yourself, its FREE";
		if(rand >= 0.6f)
			text_message = "Finally, the Zombie game that i have been looking for and the best thing is, its FREE";
		if(rand >= 0.7f)
			text_message = "Wow, this game is fantastic. Happy to play it now. Its FREE";
		if(rand >= 0.8f)
			text_message = "Superb Zombie game. I really spend a lot of time playing this game.";
		if(rand >= 0.9f)
			text_message = "This game is my precious :D. Want to know why? Just download it for FREE";
			
		if(EasySocial.CanPostToFacebook()){
			EasySocial.PostToFacebook(text_message,null,"https://itunes.apple.com/us/app/survivor-3d/idYOUR_APP_ID?ls=1&mt=8");
		}
		else{
			Debug.Log("Cannot post to facebook. Check device settings");
		}
	}
	
	public virtual void FacebookEvent (SocialResult result){
		Debug.Log("FB event result: " + result);
		
		// A reward needs both a reachable network and a Success result; with no network the
		// outcome is reported through JSSceneManager.message instead.
		if(Application.internetReachability != NetworkReachability.NotReachable){
			if(result == SocialResult.Success){
				// Adds 50, then clamps to 100, so 70 becomes 120 and is cut back to 100.
				PlayerPrefs.SetFloat("health", PlayerPrefs.GetFloat("health") + 50);
				
				if(PlayerPrefs.GetFloat("health") > 100)
					PlayerPrefs.SetFloat("health", 100);
				
				if(audio)
					audio.Play();
				
				JSSceneManager.message = "50% LIFE ADDED";
			}
		}
		else{
			JSSceneManager.message = "NOT CONNECTED";
		}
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
