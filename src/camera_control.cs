/*
 * Pauses time while overlay intensity climbs from -4 by 0.1 per frame, about 40 frames, then
 * resumes time and removes both components.
 */
using UnityEngine;

[System.Serializable]
public class camera_control : MonoBehaviour
{
	public ScreenOverlay overlay;
	
	public virtual void Start ()
	{
		Time.timeScale = 0;
		overlay.intensity = -4;
	}
	
	public virtual void Update ()
	{
		if(overlay.intensity < 0)overlay.intensity +=  0.1f;
		else
		{
			overlay.enabled = false;
			Time.timeScale = 1;
			Destroy(this);
			Destroy(overlay);
		}
	}
}
