/*
 * Lets a touch drag slide the object sideways. A new touch records its start point and the
 * object's x, and later touch updates offset x by the drag.
 */
using UnityEngine;

public class film : MonoBehaviour
{
	public Texture texSlideLeft;
	public Texture texSlideRight;
	public Texture texClose;
	public GUIStyle myStyle;
	public Vector3 Touch1;
	public Vector3 Touch2;
	bool isTouch;
	float posx;

	void OnGUI()
	{
		GameObject Cam;
		Cam = GameObject.FindWithTag("MainCamera");

		if (!Cam.GetComponent<select>().loading)
		{
		}
	}

	void Update()
	{
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase == TouchPhase.Began)
			{
				isTouch = true;
				Touch1 = touch.position;
				posx = transform.position.x;
			}
			Touch2 = touch.position;

			Vector3 pos = transform.position;
			// A 200 px drag to the right moves the object 2 units, and local x is then held
			// between -7.6 and 0.5.
			pos.x = posx + ((Touch2.x - Touch1.x)/100);
			transform.position = pos;
			Vector3 localPos = transform.localPosition;
			localPos.x = Mathf.Clamp(localPos.x,-7.6f,0.5f);
			transform.localPosition = localPos;

			if (touch.phase == TouchPhase.Ended)
				isTouch = false;
		}
	}

	bool ButtonTouch(Vector3 pos,float x1,float y1,float width,float height)
	{
		// Touch y counts from the screen bottom, so it is flipped into GUI coordinates before the
		// strict inside test.
		return ((pos.x > x1 && pos.x < x1+width) && ((Screen.height - pos.y) > y1 && (Screen.height - pos.y) < y1+height))?true:false;
	}
}
