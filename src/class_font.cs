/*
 * Scales a GUIText font with the screen each frame, optionally showing the text only while its
 * parent is the hierarchy root. Size is `percent` of width plus height: 10 on 1920×1080 gives 300.
 */
using UnityEngine;

[System.Serializable]
public class class_font : MonoBehaviour
{
    public float percent;
    public bool hideAndUnhide;
    public class_font (){
percent = 10;
    }
    public virtual void  Start (){
    }
    public virtual void  Update (){
        GetComponent<GUIText>().fontSize = (int)(percent * (Screen.width + Screen.height) / 100);
if(hideAndUnhide == true){
// This compares names only, and it needs a parent object, since `transform.parent` is read
// directly.
if(transform.parent.name == transform.root.name){
	        gameObject.GetComponent<GUIText>().enabled = true;
}else{
	        gameObject.GetComponent<GUIText>().enabled = false;
}
}
    }
    public virtual void  Main (){
    }
}
