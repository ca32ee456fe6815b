/*
 * Turns touches into input for the player component on the same object. A finger that starts
 * outside the right half of the screen sets tRotH and tRotV from its drag offset, and any touch in
 * the right half sets the static shoot flag, with shootOnce set only on the frame it begins.
 * Update resets all outputs at its start, so they last only while touches do.
 */
using UnityEngine;

[System.Serializable]
public class Interaction : MonoBehaviour
{
	[System.NonSerialized] public static bool shoot = false;
	[System.NonSerialized] public static bool shootOnce = false;
	
	public Vector3 tMove;
	public string tRotate = "";
	
	public Texture texTouch1;
	public Texture texTouch2;

	private Vector3 Touch1;
	private Vector3 Touch2;

	private Vector3 TouchB1;
	private Vector3 TouchB2;
	
	private bool isTouch = false;
	private bool isTouch2 = false;
	
	private int id = -100;
	private int id2 = -100;
	
	
	
	public virtual void OnGUI ()
	{
		var sizePercent = 10;
		var size = (Screen.width * sizePercent/100);
		if(isTouch == true) GUI.DrawTexture(new Rect(Touch2.x - (size / 2), Touch2.y - (size / 2), size, size), texTouch2, ScaleMode.StretchToFill, true, 0);
		
		sizePercent = 20;
		size = (Screen.width * sizePercent/100);
		GUI.DrawTexture(new Rect((Screen.width * 0.15f) - (size / 2), (Screen.height * 0.6f) - (size / 2), size, size), texTouch1, ScaleMode.StretchToFill, true, 0);
	}
	

	public virtual void Update ()
	{
		tMove = Vector3.zero;
		
		((player)this.GetComponent(typeof(player))).tRotH = 0;
		((player)this.GetComponent(typeof(player))).tRotV = 0;

		isTouch = false;
		shoot = false;
		shootOnce = false;
		
		if(Input.touchCount == 0)
		{
			id = -100;
			id2 = -100;
		}
		
		foreach (Touch myTouch in Input.touches) 
		{
			if(Time.timeScale <= 0) continue;

			if(ButtonTouch(myTouch.position, Screen.width * 0.5f, 0, Screen.width * 0.5f, Screen.height) == false)
			{
				if(myTouch.phase == TouchPhase.Began)
				{
					id2 = myTouch.fingerId;
					TouchB1 = myTouch.position;
					// Touch y counts up from the bottom; flipping it makes tRotV positive when
					// dragging up, e.g. start 300 and now 200 in flipped y gives 100.
					TouchB1.y = Screen.height - TouchB1.y;
				}
				TouchB2 = myTouch.position;
				TouchB2.y = Screen.height - TouchB2.y;
				
				if(id2 == myTouch.fingerId)
				{
					((player)this.GetComponent(typeof(player))).tRotH = TouchB2.x - TouchB1.x;
					((player)this.GetComponent(typeof(player))).tRotV = TouchB1.y - TouchB2.y;
				}
				
				if(id2 == myTouch.fingerId && (myTouch.phase == TouchPhase.Ended || myTouch.phase == TouchPhase.Canceled)) id2 = -100;
			}
			else
			{
				shoot = true;
				if(myTouch.phase == TouchPhase.Began) shootOnce = true;
			}
		}

		((player)this.GetComponent(typeof(player))).tMove = tMove;
	}
	
	public virtual bool ButtonTouch (Vector3 pos, float x, float y, float width, float height)
	{
		// The rectangle is tested in top-left coordinates with exclusive bounds, so a touch
		// exactly at half width counts as outside.
		return (pos.x > x && pos.x < x + width && Screen.height - pos.y > y && Screen.height - pos.y < y + height);
	}
}
