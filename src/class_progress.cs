/*
 * Shows a vertical progress bar that rescales its height once per second to the sum of the listed
 * PlayerPrefs values, out of `max`.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class class_progress : MonoBehaviour
{
    public string[] tagId;
    public float max;
    private Vector3 position;
    private Vector3 scale;
    public virtual IEnumerator  Start (){
        // The starting position and scale are captured once, as the full-bar reference.
        position = transform.localPosition;
        scale = transform.localScale;
        float count;
		while (true) {
		    count = 0;
		    for (int i = 0; i < (tagId as System.Collections.IList).Count; i++){
			count = count + PlayerPrefs.GetFloat(tagId[i]);
		    }
		    // The sum is clamped to the range 0 to `max`, so the bar never overfills. Example:
		    // `max` 10, sum 5, full height 2 gives height 1.
		    float tempScaleY = Mathf.Clamp(count, 0, max) / max * scale.y;
		    Vector3 tempTransform = transform.localScale;
		    tempTransform.y = tempScaleY;
		    transform.localScale = tempTransform;
	
		    // Keeps the bar's bottom edge fixed. With full height 2, height 1 and start y 0, y
		    // becomes -0.5.
		    float tempY = position.y - scale.y / 2 + transform.localScale.y / 2;
		    Vector3 tempPosition = transform.localPosition;
		    tempPosition.y = tempY;
		    transform.localPosition = tempPosition;
        yield return new WaitForSeconds (1);
	        }
    }    
    public virtual void  Update (){
    }        
    public virtual void  Main (){
    }
}
