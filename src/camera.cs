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

	/// <summary>
	/// Sways both axes by at most 0.01 units around the start position, one cycle every 2π seconds.
	/// </summary>
	public virtual void Update ()
	{
		var yy = breath.y + Mathf.Sin(Time.time) / 100f;
		var rr = myTransform.localPosition;
		rr.y = yy;
		myTransform.localPosition = rr;
		
		yy = breath.x + Mathf.Sin(Time.time) / 100f;
		rr = myTransform.localPosition;
		rr.x = yy;
		myTransform.localPosition = rr;
	}
}
