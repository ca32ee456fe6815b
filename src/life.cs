using UnityEngine;
using System.Collections;

[System.Serializable]
public class life : MonoBehaviour {
	private Vector3 position;
	private Vector3 scale;
	
	public virtual IEnumerator  Start (){
        position = transform.localPosition;
        scale = transform.localScale;

        // Waits one frame before the first update so other objects can set health first.
        yield return new WaitForEndOfFrame();
    
        while (true)
        {
	            float a = 0; 
	            // Width is health clamped to 0–100 as a share of the full scale, e.g. 50 health
	            // with scale 2 gives 1.
	            float f = a = Mathf.Clamp((float)class_handler.health, (float)0, (float)100) / 100 * scale.x;
	            Vector3 pos = transform.localScale;
	            pos.x = f;
	            transform.localScale = pos;	
	            // Shifts the bar so its left edge stays fixed while it shrinks.
	            float f2 = position.x - (scale.x / 2) + transform.localScale.x / 2;
	            Vector3 pos2 = transform.localPosition;
	            pos2.x = f2;
	            transform.localPosition = pos2;
		yield return new WaitForSeconds (0.5f);
		}
	}
}
