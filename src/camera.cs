/*
 * Bobs the object's local x and y together by sin(time)/100, at most 0.01 units from its start
 * position, and sets the target frame rate to 60.
 */
using UnityEngine;

[System.Serializable]
public class camera : MonoBehaviour
{
	private Transform myTransform;
	
	private Vector3 breath;
	
	private weapon sWeapon;
	
	public virtual void Start ()
	{
		Application.targetFrameRate = 60;
		myTransform = transform;
		breath.x = myTransform.localPosition.x;
		breath.y = myTransform.localPosition.y;
	}

	public virtual void Update ()
	{
		var localPos = myTransform.localPosition;
		localPos.y = breath.y + Mathf.Sin(Time.time) / 100f;
		myTransform.localPosition = localPos;
		
		localPos = myTransform.localPosition;
		localPos.x = breath.x + Mathf.Sin(Time.time) / 100f;
		myTransform.localPosition = localPos;
	}
}
