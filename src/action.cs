/*
 * Starts a wave by showing the stored zombieCount, recording the level in class_handler history,
 * raising class_handler.wave and deriving zombie and dog speeds from it. It plays a pop-up with
 * the wave number, then polls every 0.1 seconds until waveCount reaches 20 and loads the Ads
 * level.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class action : MonoBehaviour
{
	public float time;
	
	private Vector3 oriScale;
	private GameObject wave;
	
	public virtual IEnumerator Start ()
	{
		GameObject.FindWithTag("zombieCount").guiText.text = PlayerPrefs.GetFloat("zombieCount") + "";

		class_handler.History(Application.loadedLevelName);
		class_handler.zombieSpeed = 1;
		class_handler.dogSpeed = 3;
		
		wave = transform.FindChild("wave").gameObject;
		wave.transform.localScale = Vector3.zero;
		
		float difficulty = 0f;
		
		class_handler.wave++;
		// difficulty grows by 0.7 each wave (0.7, 1.4, 2.1, ...); dogs get twice it, up to the clamps.
		difficulty += 0.7f * class_handler.wave;
		
		StartCoroutine(PopUp(class_handler.wave));
		
		class_handler.zombieSpeed = difficulty;
		class_handler.dogSpeed = difficulty * 2;
		
		// Zombie speed hits the 8 cap from wave 12 (8.4), and dog speed hits the 10 cap from wave
		// 8 (11.2).
		class_handler.zombieSpeed = Mathf.Clamp(class_handler.zombieSpeed, 0f, 8f);
		class_handler.dogSpeed = Mathf.Clamp(class_handler.dogSpeed, 0f, 10f);
		
		class_handler.waveCount = 0;
		while (class_handler.waveCount < 20) yield return new WaitForSeconds(0.1f);
		
		Application.LoadLevel("Ads");  
	}
	
	public virtual IEnumerator PopUp (float no)
	{
		((TextMesh)wave.transform.FindChild("no").GetComponent(typeof(TextMesh))).text = string.Empty + no;
		float count = 0;
	
		wave.audio.Play();
		
		// Scale grows by 0.01 per frame to 0.2 over about 20 frames, holds for two seconds, then
		// shrinks back to about 0.
		while(count < 0.2f)
		{
			count += 0.01f;
			wave.transform.localScale = new Vector3(count, count, count);
			yield return new WaitForEndOfFrame();
		}
		
		yield return new WaitForSeconds(2);
		while(count > 0)
		{
			count -= 0.01f;
			wave.transform.localScale = new Vector3(count, count, count);
			yield return new WaitForEndOfFrame();
		}
		
	}
}
