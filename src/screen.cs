using UnityEngine;

public class screen : MonoBehaviour {
	
	// Speed to move the texture in
	public float scrollSpeed;
	/// <summary>
	/// false scrolls the texture vertically, true horizontally.
	/// </summary>
	public bool hv;
	private float offset;
	// Use this for initialization
	public screen() {
		scrollSpeed = 2;
	}
	
	public virtual void FixedUpdate () {
		// Offset grows without bound; with speed 2 it rises by 0.02 each fixed step.
		offset += (scrollSpeed / 100);
		if(hv==false) renderer.material.SetTextureOffset ("_MainTex", new Vector2(0,offset));
		else renderer.material.SetTextureOffset ("_MainTex", new Vector2(offset,0));
	}
}
