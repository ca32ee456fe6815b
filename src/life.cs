/*
 * Every half second, scales this bar's width to health clamped to 0 to 100, keeping its left edge
 * fixed.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class life : MonoBehaviour {
	private Vector3 position;
	private Vector3 scale;
	
	public virtual IEnumerator  Start (){
        position = transform.localPosition;
        scale = transform.localScale;

        yield return new WaitForEndOfFrame();
    
        while (true)
        {
	            float width = Mathf.Clamp(class_handler.health, 0, 100) / 100 * scale.x;
	            Vector3 barScale = transform.localScale;
	            barScale.x = width;
	            transform.localScale = barScale;	
	            // With an original width of 2 and health 50, the width becomes 1 and the centre
	            // moves to position.x-0.5.
	            float posX = position.x - (scale.x / 2) + transform.localScale.x / 2;
	            Vector3 barPos = transform.localPosition;
	            barPos.x = posX;
	            transform.localPosition = barPos;
		yield return new WaitForSeconds (0.5f);
		}
	}
}
