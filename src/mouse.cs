/*
 * Drives a wandering enemy with a CharacterController. Start caches the Player, the camera and the
 * GameController, and takes the marker texture from the game component. While animation is
 * enabled, Update wobbles its heading, walks it forward, and within 5.2 units drains Player health
 * and posts a bite message. OnGUI draws the marker above it within 20 units. Hit disables
 * animation, which halts Update, then flickers the skin and destroys the object.
 */
using System.Collections;
using UnityEngine;

public class mouse : MonoBehaviour {
  public float speed = 3.0F;
  public float rotateSpeed = 3.0F;
  public float leftRight;
  public float move;
  public float dist=0.0f;
  private GameObject gc;
  private GameObject gp;
  private GameObject gcamera;
  private Transform myTransform; 
  private CharacterController controller; 
  private Transform cPos;
  private Transform pPos;
  private Texture texTagMouse;
  public void Start() {
    animation["idle"].speed=1.2f;
     controller = GetComponent<CharacterController>(); 
     myTransform = transform; 
    gc = GameObject.FindWithTag("GameController");
    gp=GameObject.FindWithTag("Player");
    gcamera=GameObject.FindWithTag("MainCamera");
    texTagMouse=gc.GetComponent<game>().texTagMouse;
    cPos = transform;
    pPos=gp.transform;
     }
     
     public void OnGUI()
     {
      float dist = Vector3.Distance(pPos.position, cPos.position);
      if(!(dist >=20))
      {
      Vector3 position = gcamera.camera.WorldToScreenPoint (new Vector3(cPos.position.x,cPos.position.y+1,cPos.position.z));
      // Screen points count y from the bottom while GUI counts from the top, so y is flipped; a z
      // at or below 0 means the point is behind the camera.
      position.y = Screen.height - position.y;
      if(!(position.z<=0))
      {
        int widthtxt=Screen.width*4/100;
        GUI.DrawTexture(new Rect(position.x-widthtxt/2,position.y-widthtxt/2,widthtxt,widthtxt),texTagMouse,ScaleMode.StretchToFill,true,10.0f);
      }
      }
     }
     
     public void Update() {
      if(animation.enabled==true){
      dist = Vector3.Distance(gp.transform.position, transform.position);
      if(!(dist>=5.2f))
      {
        // Damage per Update call shrinks with defend, capped at 99: defend 50 gives 0.02 - 0.01 =
        // 0.01, and defend 99 gives 0.0002.
        gp.GetComponent<player>().health-=(0.02f-(0.02f*Mathf.Min(PlayerPrefs.GetFloat("defend"),99))/100);
        StartCoroutine(GameObject.FindWithTag("info").GetComponent<info>().show("Rat Bite!"));
      }
          
          // Rotate.  
           leftRight=Random.value*10-5;
          if(!(move>=leftRight))
          move+=10*Time.deltaTime;
            else
          move-=10*Time.deltaTime;
          myTransform.Rotate(0, move * rotateSpeed, 0);
        Vector3 forward = myTransform.TransformDirection(Vector3.forward); 
         float curSpeed = speed; 
          controller.SimpleMove(forward* curSpeed); 
      }
    }
    
    public IEnumerator Hit()
  {
  bool onOff=true;
float count=0;
Transform skin=transform.Find("objRat1");
 animation.enabled=false;
  // Ten toggles 0.2 s apart give about 2 s of flicker before destruction.
  while (count<10)
  {
    animation.enabled=false;
    if(skin.renderer.enabled==onOff)
    skin.renderer.enabled=false;
    else
    skin.renderer.enabled=true;
    count++;
    yield return new WaitForSeconds (0.2f);
  }
Destroy(gameObject);
  }
    
}
