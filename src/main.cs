/*
 * Runs a menu screen with immediate-mode GUI buttons. Start restores the saved sound setting,
 * hides the object tagged "loading" and starts Blink, which flips the blink flag so the start
 * texture flashes. OnGUI sizes every button from Screen.width and, while loading is false, handles
 * the start, sound and two link buttons. The start button calls gotoLevel(7). Once that sets
 * loading, OnGUI stops drawing the menu, shows the loading object and mutes audio until the new
 * level replaces this scene.
 */
using System.Collections;
using UnityEngine;

public class main : MonoBehaviour {
  public GUIStyle myStyle;
  public Texture texButtStart;
  public Texture texButtContinue;
  public Texture texSoundOn;
  public Texture texSoundOff;
  public Texture texFacebook;
  public Texture texMoreGames;
  /// <summary>
  /// Set only by gotoLevel and never cleared here, so after one start click the menu stays hidden.
  /// </summary>
  private bool loading;
  private float rank;
  private bool blink;

  public void FixedUpdate () {
    
  }
  
  public void Start() {
    rank=PlayerPrefs.GetFloat("stage");
    PlayerPrefs.SetFloat("rank",rank);
    GameObject go = GameObject.FindWithTag("loading");
      go.renderer.enabled=false;
      loading=false;
      // A missing key reads as 0, so sound is on by default; 1 means muted.
      if(PlayerPrefs.GetInt("volume_off")==0)
      {
         AudioListener.pause=false;
        AudioListener.volume=1;
      }else{
        AudioListener.pause=true;
        AudioListener.volume=0;
      }
      StartCoroutine(Blink());
    
    }
    
    /// <summary>
    /// Each loop lasts 0.7 s: blink is true for 0.5 s and false for 0.2 s.
    /// </summary>
    public IEnumerator Blink(){
       while(true)
       {
         blink=true;
          yield return new WaitForSeconds (0.5f);
          blink=false;
          yield return new WaitForSeconds (0.2f);
       }
    }
    
    public void OnGUI(){
        if(!loading)
        {
        // This is integer math: at a width of 1000, widthbut is 70, so the start area is 210 by 70
        // at x 395.
        int widthbut=Screen.width*7/100;
      if(blink)
      GUI.DrawTexture(new Rect(Screen.width*0.5f-widthbut*1.5f,Screen.height*0.85f,widthbut*3,widthbut),texButtStart,ScaleMode.StretchToFill,true,10.0f);
      // The empty-label button covers the same rect as the texture, so it can be clicked even
      // while the texture is blinked off.
      if(GUI.Button(new Rect(Screen.width*0.5f-widthbut*1.5f,Screen.height*0.85f,widthbut*3,widthbut),"",myStyle))
      {
        StartCoroutine(gotoLevel(7));
        PlayerPrefs.SetFloat("Player_Type",0);
        PlayerPrefs.SetFloat("Player_Life", 3);
      }
      widthbut=Screen.width*10/100;
       if(!AudioListener.pause)
      {
        if(GUI.Button(new Rect(Screen.width-widthbut*2.2f,Screen.height-widthbut,widthbut,widthbut),texSoundOn,myStyle))
        {
          AudioListener.pause=true;
          AudioListener.volume=0;
        PlayerPrefs.SetInt("volume_off",1);
        }
      }else{
        if(GUI.Button(new Rect(Screen.width-widthbut*2.2f,Screen.height-widthbut,widthbut,widthbut),texSoundOff,myStyle))
        {
          AudioListener.pause=false;
          AudioListener.volume=1;
        PlayerPrefs.SetInt("volume_off",0);
        }

      }      
      widthbut=Screen.width*10/100;
      if(GUI.Button(new Rect(Screen.width*0.893f,Screen.height-widthbut,widthbut,widthbut),texFacebook,myStyle))
      Application.OpenURL("http://www.facebook.com/QuavaTiaStudio");
      
      widthbut=Screen.width*12/100;
      GUI.DrawTexture(new Rect(Screen.width-widthbut*2,0,widthbut*2.2f,widthbut),texMoreGames,ScaleMode.StretchToFill,true,10.0f);
      if(GUI.Button(new Rect(Screen.width-widthbut*2,0,widthbut*2.2f,widthbut),"",myStyle))
      Application.OpenURL("http://www.quavatia.com");
        }
        GameObject go = GameObject.FindWithTag("loading");
    if(!loading)
     go.renderer.enabled=false;
    else{go.renderer.enabled=true;
      AudioListener.pause=true;
          AudioListener.volume=0;}
    }
    
    public IEnumerator gotoLevel(int level)
    {
    // Set before the wait so the next OnGUI already hides the buttons and a second click cannot
    // start the load again.
    loading=true;
  yield return new WaitForSeconds (0.1f);
     PlayerPrefs.SetFloat("stage", level);
    Application.LoadLevel(level);
  
    }
  
}
