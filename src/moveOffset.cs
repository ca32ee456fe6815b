/*
 * Scrolls the main texture diagonally by 0.01 * scrollSpeed per frame, wrapping the offset to 0
 * once it passes 1.
 */
using UnityEngine;

public class moveOffset : MonoBehaviour {
   public float scrollSpeed = 2;
   private float offset;
   public void Update() {
      offset += (0.01f * scrollSpeed);
      if(!(offset <=1))
      offset=0;
      renderer.material.SetTextureOffset ("_MainTex", new Vector2 (offset, offset));
   }
}
