/*
 * Draws an invisible GUI button over the object's on-screen bounds, and on click writes configured
 * PlayerPrefs values, runs tweens, plays audio and sets `clicked`. The `Listener` coroutine,
 * started from `Start`, polls `clicked` every 0.1 seconds and performs any scene loads, waiting
 * for an attached AudioSource to finish first. `Start` must run before `Update` and `OnGUI`
 * because it assigns `gc`, the main camera object both depend on. After its first frame, `Start`
 * also re-checks the texture rules each second, while `Update` re-anchors the object to screen
 * edges once per real-time second.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class class_button : MonoBehaviour
{
    public string[] textureTag;
    public Texture[] textureImage;
    public float[] textureId;
    public string onClickTag;
    public float onClickTagId;
    public string onClickTag1;
    public float onClickTagId1;
    public string onClickTag2;
    public float onClickTagId2;
    public string onClickTag3;
    public float onClickTagId3;
    public string onClickTag4;
    public float onClickTagId4;
    public string onClickTagStr;
    public string onClickTagStrId;
    public string onClickLoad;
    public string onClickLoadTag;
    public string onClickLoadLvl;
    public string onClickFB;
    public string onClickURL;
    public string onClickPassingTag;
    public float onClickPassingValue;
    public TextMesh onClickPassingText;
    public string onClickMessage;
    public GameObject onClickMessageOjbect;
    /// <summary>
    /// Each tween in the first array gets `Show()` and each in the second gets `Hide()` on every
    /// click, before any cost check.
    /// </summary>
    public class_tween[] objectTweenEnable;
    public class_tween[] objectTweenDisable;
    public GUIStyle myStyle;
    public Vector2 offset;
    public bool positionLeft;
    public bool positionRight;
    public bool positionBottom;
    public bool positionTop;
    /// <summary>
    /// The only per-click latch here is `clicked`.
    /// </summary>
    public bool onetime;
    public bool debugDeleteSave;
    public bool gameCenter;
    private bool clicked;
    private Vector3 p1;
    private Vector3 p2;
    private Vector3 screenPosP1;
    private Vector3 screenPosP2;
    private GameObject gc;
    private bool offsetDone;
    public float myTime;
    /// <summary>
    /// Each enabled edge flag moves that axis to the matching screen edge in world units, then
    /// shifts inward by half the local scale so the object's edge, not its centre, meets the screen
    /// edge. Example: `positionLeft`, screen-left world x of -5 and scale.x of 2 give x = -5, then
    /// -4.
    /// </summary>
    public virtual void  Reposition (){
float res;
Vector3 localPos = new Vector3(0, 0, 0);
if(positionLeft == true){
res = gc.camera.ScreenToWorldPoint(new Vector3(0, 0, 0)).x;
localPos = transform.localPosition;
localPos.x = res;
transform.localPosition = localPos;
res = transform.localPosition.x + transform.localScale.x / 2;
localPos = transform.localPosition;
localPos.x = res;
transform.localPosition = localPos;
}
if(positionRight == true){
res = gc.camera.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x;
localPos = transform.localPosition;
localPos.x = res;
transform.localPosition = localPos;
res = transform.localPosition.x - transform.localScale.x / 2;
localPos = transform.localPosition;
localPos.x = res;
transform.localPosition = localPos;
}
if(positionBottom == true){
res = gc.camera.ScreenToWorldPoint(new Vector3(0, 0, 0)).y;
localPos = transform.localPosition;
localPos.y = res;
transform.localPosition = localPos;
res = transform.localPosition.y + transform.localScale.y / 2;
localPos = transform.localPosition;
localPos.y = res;
transform.localPosition = localPos;
}
if(positionTop == true){
res = gc.camera.ScreenToWorldPoint(new Vector3(0, Screen.height, 0)).y;
localPos = transform.localPosition;
localPos.y = res;
transform.localPosition = localPos;
res = transform.localPosition.y - transform.localScale.y / 2;
localPos = transform.localPosition;
localPos.y = res;
transform.localPosition = localPos;
}
// Anchored axes are recomputed on every call, so their offset must be added every time; an
// unanchored axis gets its offset only on the first call, guarded by `offsetDone`. Example:
// offset.x 0.5 with no x anchor shifts x by 0.5 once, not every second.
if(offset.x != 0 && (positionLeft || positionRight || !offsetDone)){
res = transform.localPosition.x + offset.x;
localPos = transform.localPosition;
localPos.x = res;
transform.localPosition = localPos;
}
if(offset.y != 0 && (positionBottom || positionTop || !offsetDone)){
res = transform.localPosition.y + offset.y;
localPos = transform.localPosition;
localPos.y = res;
transform.localPosition = localPos;
}
offsetDone = true;   }
    public virtual IEnumerator  Start (){
        gc = GameObject.FindWithTag("MainCamera");
        // The wait lets the first frame finish before the listener starts and the texture loop
        // first reads PlayerPrefs.
        yield return new WaitForEndOfFrame ();
        StartCoroutine(Listener());
	    while (true) {
        if(textureTag.Length != 0){
        // `textureId` and `textureImage` are read at the same index as `textureTag`, so both must
        // be at least as long; when several entries match, the last one applied wins.
        for (int i = 0; i < (textureTag as System.Collections.IList).Count; i++){
		if(PlayerPrefs.GetFloat(textureTag[i]) == textureId[i])
            GetComponent<Renderer>().material.mainTexture = textureImage[i];
        }
        }
        yield return new WaitForSeconds (1);
        }
    }
    public virtual void  Update (){
        // `myTime` starts at its inspector value (0 by default), so the first `Update` repositions
        // at once; it uses real time, so a timeScale of 0 does not stop it.
        if(Time.realtimeSinceStartup > myTime){
            Reposition();
            myTime = Time.realtimeSinceStartup + 1;
        }
    }
    public virtual IEnumerator  Listener (){
	    while (true) {
	    if(clicked == true){
        // Nothing happens on a click unless at least one of the three load fields is set.
        if(!string.IsNullOrEmpty(onClickLoad) || !string.IsNullOrEmpty(onClickLoadTag) || !string.IsNullOrEmpty(onClickLoadLvl)){
        if(GetComponent<AudioSource>() != null){
        // With an AudioSource, loading is put off on each poll until the click sound has stopped,
        // so it is heard in full.
        if(!GetComponent<AudioSource>().isPlaying){
	    // The cost check passes when no cost tag is set, or when the stored value under the tag is
	    // at least `onClickPassingValue`.
	    if(onClickPassingValue <= PlayerPrefs.GetFloat(onClickPassingTag) || string.IsNullOrEmpty(onClickPassingTag)){
        if(!string.IsNullOrEmpty(onClickLoadLvl)){
        // The stored value minus one picks the scene: stored 3 loads "Game2", stored 1 gives 0 and
        // loads "Game".
        var levelName = PlayerPrefs.GetFloat(onClickLoadLvl) - 1;
        if(levelName != 0){ Application.LoadLevel("Game" + levelName);
        }else{  Application.LoadLevel("Game");
        }
        }
        if(!string.IsNullOrEmpty(onClickLoad)){
        Application.LoadLevel(onClickLoad);
        }
        if(!string.IsNullOrEmpty(onClickLoadTag)){
        Application.LoadLevel(PlayerPrefs.GetString(onClickLoadTag));
        }
        if(!string.IsNullOrEmpty(onClickPassingTag)){
        // The cost is deducted from the stored value only after the load calls have been issued.
        PlayerPrefs.SetFloat(onClickPassingTag, PlayerPrefs.GetFloat(onClickPassingTag) - onClickPassingValue);
        }
        }
        }
        }else{
	    if(onClickPassingValue <= PlayerPrefs.GetFloat(onClickPassingTag) || string.IsNullOrEmpty(onClickPassingTag)){
        if(!string.IsNullOrEmpty(onClickLoadLvl)) Application.LoadLevel(PlayerPrefs.GetFloat(onClickLoadLvl) != 1 ? "Game" + (PlayerPrefs.GetFloat(onClickLoadLvl) - 1) : "Game");
        if(!string.IsNullOrEmpty(onClickLoad)){
        Application.LoadLevel(onClickLoad);
        }
        if(!string.IsNullOrEmpty(onClickLoadTag)){
        Application.LoadLevel(PlayerPrefs.GetString(onClickLoadTag));
        }
        if(!string.IsNullOrEmpty(onClickPassingTag)){
        PlayerPrefs.SetFloat(onClickPassingTag, PlayerPrefs.GetFloat(onClickPassingTag) - onClickPassingValue);
        }
        }
        }
        }
        }
        yield return new WaitForSeconds (0.1f);
        }
    }
    public virtual void  OnGUI (){
// `p1` and `p2` are the lower-left and upper-right corners of the object's world-space extent,
// taken from `lossyScale` around its centre.
p1.x = transform.position.x - transform.lossyScale.x / 2;
p1.y = transform.position.y - transform.lossyScale.y / 2;
p1.z = transform.position.z;
p2.x = transform.position.x + transform.lossyScale.x / 2;
p2.y = transform.position.y + transform.lossyScale.y / 2;
p2.z = transform.position.z;
screenPosP1 = gc.camera.WorldToScreenPoint(p1);
screenPosP2 = gc.camera.WorldToScreenPoint(p2);
// GUI y runs downward, so the rect top is `Screen.height` minus the upper corner's screen y.
// Example: corners at screen y 100 and 300 on an 800-pixel screen give rect y 500 and height 200.
// A zero or negative x scale hides the button entirely.
if(!(transform.lossyScale.x <= 0) && GUI.Button(new Rect(screenPosP1.x, Screen.height - screenPosP2.y, screenPosP2.x - screenPosP1.x, screenPosP2.y - screenPosP1.y), "", myStyle)){
int o1, c1;
for(o1=0;o1 < objectTweenEnable.Length;o1++){
        objectTweenEnable[o1].Show();
}
for(c1=0;c1 < objectTweenDisable.Length;c1++){
        objectTweenDisable[c1].Hide();
}

if(GetComponent<AudioSource>() != null){
GetComponent<AudioSource>().Play();
}
clicked = true;
if(onClickPassingValue <= PlayerPrefs.GetFloat(onClickPassingTag) || string.IsNullOrEmpty(onClickPassingTag)){
// The save is wiped before the tag writes below, so those writes land in the emptied prefs.
if(debugDeleteSave == true){
PlayerPrefs.DeleteAll();
Application.LoadLevel("menu");
}
if(!string.IsNullOrEmpty(onClickTag)){
PlayerPrefs.SetFloat(onClickTag, onClickTagId);
}
if(!string.IsNullOrEmpty(onClickTag1)){
PlayerPrefs.SetFloat(onClickTag1, onClickTagId1);
}
if(!string.IsNullOrEmpty(onClickTag2)){
PlayerPrefs.SetFloat(onClickTag2, onClickTagId2);
}
if(!string.IsNullOrEmpty(onClickTag3)){
PlayerPrefs.SetFloat(onClickTag3, onClickTagId3);
}
if(!string.IsNullOrEmpty(onClickTag4)){
PlayerPrefs.SetFloat(onClickTag4, onClickTagId4);
}
if(!string.IsNullOrEmpty(onClickTagStr)){
PlayerPrefs.SetString(onClickTagStr, onClickTagStrId);
}
if(!string.IsNullOrEmpty(onClickMessage)){
onClickMessageOjbect.SendMessage(onClickMessage);
}
}else{
// This runs only when the cost check fails, and it requires `onClickPassingText` to be assigned.
onClickPassingText.text = "not enough points";
}
// The URL, Facebook and Ranking actions run on every click, whether or not the cost check passed.
if(!string.IsNullOrEmpty(onClickURL)){
Application.OpenURL("http://" + onClickURL);
}
if(!string.IsNullOrEmpty(onClickFB)){
Application.OpenURL("fb://profile/" + onClickFB);
}
if(gameCenter == true){
Application.LoadLevel("Ranking");
}
// Setting this object's own tween `life` to 0 is the last step of every click.
if(GetComponent(typeof(class_tween)) != null){
(GetComponent(typeof(class_tween)) as class_tween).life = 0;
}
}
}
    public virtual void  Main (){
    }
}
