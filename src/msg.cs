/*
 * Runs a store purchase panel whose product comes from PlayerPrefs keys such as sale_product,
 * sale_price, sale_type, sale_nos and single. showMsg resets the quantity nos, fills the text and
 * slides the panel left until x is at most 0; clearMsg slides it back to the x saved in Start.
 * OnGUI projects the child objects ok, buy, add and delete to screen space and places invisible
 * buttons over them, skipping them while the root store component reports loading. A purchase
 * checks credit, deducts price times nos and raises the stored counts, with Ammo and Smoke Grenade
 * capped by inventory-based limits.
 */
using System.Collections;
using UnityEngine;

public class msg : MonoBehaviour {
	public float speed=2;
	public GUIStyle myStyle;
	public AudioClip soundCancel;
	public AudioClip soundBuy;
	/// <summary>
	/// Cleared each OnGUI and set when the capacity check fails; displayAddDel then hides the
	/// quantity controls.
	/// </summary>
	public bool max;
	private float posx;
	/// <summary>
	/// Quantity being bought, kept between 1 and 100 by the add and delete buttons.
	/// </summary>
	private float nos=1;

  public void Start() {
    posx=transform.position.x;
    transform.Find("nos").GetComponent<TextMesh>().text=""+nos;
    }
    
    public void OnGUI()
    {
     GameObject gcamera=GameObject.FindWithTag("MainCamera");
      
      Vector3 position = gcamera.camera.WorldToScreenPoint (transform.Find("ok").position);
      position.y = Screen.height - position.y;
      max=false;
      int widthtxt;
      if(!transform.root.GetComponent<store>().loading)
      {
      widthtxt=Screen.width*10/100;
      // At a width of 1000, widthtxt is 100, and the button is 150 by 50, starting 66.7 left of
      // and 25 above the projected point.
      if(GUI.Button(new Rect(position.x-widthtxt/1.5f,position.y-widthtxt/4,widthtxt*1.5f,widthtxt/2),"",myStyle))
     {
      StartCoroutine(clearMsg());
     }
     }
     ///////////buy buttons
      position = gcamera.camera.WorldToScreenPoint (transform.Find("buy").position);
      position.y = Screen.height - position.y;
      if(!transform.root.GetComponent<store>().loading)
      if(PlayerPrefs.GetFloat("single")==1 && PlayerPrefs.GetFloat(PlayerPrefs.GetString("sale_product"))>0)
     {
        transform.Find("buy").renderer.enabled=false;
      }    else{
        transform.Find("buy").renderer.enabled=true;
      widthtxt=Screen.width*10/100;
      // Ammo passes if ammo + 10*nos is within inventory + 100, and Smoke Grenade passes if
      // smokebomb + nos is within inventory/20 + 5; other products always pass. For example,
      // inventory 0, ammo 95 and nos 1 give 105, which is over 100, so buy is hidden and max is
      // set.
      if(((PlayerPrefs.GetFloat("ammo")+(nos*10))<=(PlayerPrefs.GetFloat("inventory")+100) && PlayerPrefs.GetString("sale_product")=="Ammo")||((PlayerPrefs.GetFloat("smokebomb")+(nos))<=((PlayerPrefs.GetFloat("inventory")/20)+5) && PlayerPrefs.GetString("sale_product")=="Smoke Grenade")||PlayerPrefs.GetString("sale_product")!="Ammo"&&PlayerPrefs.GetString("sale_product")!="Smoke Grenade")
      {
      if(GUI.Button(new Rect(position.x-widthtxt/1.5f,position.y-widthtxt/4,widthtxt*1.5f,widthtxt/2),"",myStyle))
      {
      if(PlayerPrefs.GetFloat("credit")>=(PlayerPrefs.GetFloat("sale_price")*nos))
      {
      transform.audio.clip=soundBuy;
      transform.audio.Play();
      // The product key becomes 1 whatever the quantity, marking it owned.
      PlayerPrefs.SetFloat(PlayerPrefs.GetString("sale_product"),1);
      PlayerPrefs.SetFloat("credit",PlayerPrefs.GetFloat("credit")-(PlayerPrefs.GetFloat("sale_price")*nos));
      
      if(PlayerPrefs.GetFloat("single")==1)
      {
      // For a single item, sale_type is raised to sale_nos but never lowered.
      if((PlayerPrefs.GetFloat(PlayerPrefs.GetString("sale_type"))<PlayerPrefs.GetFloat("sale_nos")))
      PlayerPrefs.SetFloat(PlayerPrefs.GetString("sale_type"),PlayerPrefs.GetFloat("sale_nos"));
      }else
      	PlayerPrefs.SetFloat(PlayerPrefs.GetString("sale_type"),PlayerPrefs.GetFloat(PlayerPrefs.GetString("sale_type"))+(PlayerPrefs.GetFloat("sale_nos")*nos));
      StartCoroutine(clearMsg());
      }//precio
      else
      {
      	transform.Find("text").GetComponent<TextMesh>().text="LOW CASH\n\n1\tPlay to earn cash\n2\tBuy cash online";
       transform.audio.clip=soundCancel;
      transform.audio.Play();
      }
      }}else{
      transform.Find("buy").renderer.enabled=false;
      max=true;
      }
      
      // By the braces this block sits inside the buy else branch, so it runs only when not loading
      // and the item is not an owned single item.
      if(PlayerPrefs.GetFloat("single")==0)
      {
      ///////////////////////////////////////////////for multiple buy
      position = gcamera.camera.WorldToScreenPoint (transform.Find("add").position);
      position.y = Screen.height - position.y;
      widthtxt=Screen.width*5/100;
      if(GUI.Button(new Rect(position.x-widthtxt/2,position.y-widthtxt/2,widthtxt,widthtxt),"",myStyle))
      {
          if(nos<100)
         {
           nos++;
           // After the increment, a quantity that overflows storage is undone: inventory 0 and
           // ammo 70 allow nos 3 (100) but not 4 (110).
           if(!(PlayerPrefs.GetFloat("ammo")+(nos*10)<=(PlayerPrefs.GetFloat("inventory")+100))&&PlayerPrefs.GetString("sale_product")=="Ammo") nos--;
           if(!(PlayerPrefs.GetFloat("smokebomb")+(nos)<=((PlayerPrefs.GetFloat("inventory")/20)+5)) && PlayerPrefs.GetString("sale_product")=="Smoke Grenade") nos--;
           transform.Find("nos").GetComponent<TextMesh>().text=""+nos;
           transform.Find("add").audio.Play();
          }
      }
     position = gcamera.camera.WorldToScreenPoint (transform.Find("delete").position);
      position.y = Screen.height - position.y;
      widthtxt=Screen.width*5/100;
      if((GUI.Button(new Rect(position.x-widthtxt/2,position.y-widthtxt/2,widthtxt,widthtxt),"",myStyle)))
      {
       if(nos>1)
        {
         nos--;
           transform.Find("nos").GetComponent<TextMesh>().text=""+nos;
           transform.Find("delete").audio.Play();
         }
      }
       displayAddDel();
      ////////////////////////////////////////////////finished
          if(PlayerPrefs.GetFloat("credit")>=(PlayerPrefs.GetFloat("sale_price")*nos))
     {
       transform.Find("text").GetComponent<TextMesh>().text=transform.Find("text").GetComponent<TextMesh>().text=
       			"//"+PlayerPrefs.GetString("sale_product")+"\n\n"+PlayerPrefs.GetString("sale_desc")+
       			"\nPRICE : $"+(nos*PlayerPrefs.GetFloat("sale_price"));
       if(PlayerPrefs.GetString("sale_product")=="Ammo") transform.Find("text").GetComponent<TextMesh>().text+="\n"+Mathf.Clamp((nos*10+PlayerPrefs.GetFloat("ammo")), 0, (PlayerPrefs.GetFloat("inventory")+100))+"/"+(PlayerPrefs.GetFloat("inventory")+100);
       // The check uses <, so reaching capacity exactly already shows Storage Full.
       if(PlayerPrefs.GetString("sale_product")=="Ammo" && !(nos*10+PlayerPrefs.GetFloat("ammo")<(PlayerPrefs.GetFloat("inventory")+100))) transform.Find("text").GetComponent<TextMesh>().text+=" Storage Full";
       if(PlayerPrefs.GetString("sale_product")=="Smoke Grenade") transform.Find("text").GetComponent<TextMesh>().text+="\n"+Mathf.Clamp((nos+PlayerPrefs.GetFloat("smokebomb")), 0, ((PlayerPrefs.GetFloat("inventory")/20)+5))+"/"+((PlayerPrefs.GetFloat("inventory")/20)+5);
       if(PlayerPrefs.GetString("sale_product")=="Smoke Grenade" && !(nos+PlayerPrefs.GetFloat("smokebomb")<((PlayerPrefs.GetFloat("inventory")/20)+5))) transform.Find("text").GetComponent<TextMesh>().text+=" Storage Full";
       }else
      	transform.Find("text").GetComponent<TextMesh>().text="LOW CASH\n\n1\tPlay to earn cash\n2\tBuy cash online";
      }
      }
    }

    public IEnumerator showMsg(string text)
    {
    nos=1;
    transform.Find("text").GetComponent<TextMesh>().text="//"+PlayerPrefs.GetString("sale_product")+"\n\n"+PlayerPrefs.GetString("sale_desc")+
    													"\nPRICE : $"+(nos*PlayerPrefs.GetFloat("sale_price"));
  	transform.Find("nos").GetComponent<TextMesh>().text=""+nos;
    displayAddDel();
    // Steps of speed per fixed update can overshoot: from x 7 with speed 2, the panel passes 5, 3
    // and 1, then stops at -1.
    while(transform.position.x>0)
    {
	Vector3 pos=transform.position;
	pos.x-=speed;
	transform.position=pos;
	yield return new WaitForFixedUpdate();
    }
    }
    
    public IEnumerator clearMsg()
    {
    // Moves right by speed per fixed update until x reaches at least the starting posx.
    while(transform.position.x<posx)
    {
    Vector3 pos=transform.position;
    pos.x+=speed;
    transform.position=pos;
    yield return new WaitForFixedUpdate();
    }
    }
    
    public void displayAddDel()
    {
    // Delete is hidden at 1 and add at 100; a single item or max hides all the quantity controls.
    if(nos==1) transform.Find("delete").renderer.enabled=false;
    else transform.Find("delete").renderer.enabled=true;
    if(nos==100) transform.Find("add").renderer.enabled=false;
    else transform.Find("add").renderer.enabled=true;
    if(PlayerPrefs.GetFloat("single")==1 || max==true)
    {
    transform.Find("add").renderer.enabled=false;
    transform.Find("nos").renderer.enabled=false;
    transform.Find("dark").renderer.enabled=false;
    transform.Find("delete").renderer.enabled=false;
    }else{
    transform.Find("nos").renderer.enabled=true;
    transform.Find("dark").renderer.enabled=true;
    }
    }
}
