/*
 * Every 0.3 s, shows health as 100 plus the stored health value, so a stored -20 reads 80%.
 */
using UnityEngine;
using System.Collections;

public class health_info : MonoBehaviour
{	
	IEnumerator Start()
	{
		while (true) 
		{ 
			GetComponent<TextMesh>().text = "CURRENT HEALTH: " + (100 + PlayerPrefs.GetFloat("health")) + "%";
			yield return new WaitForSeconds(0.3f);
		}
	}

	void Update()
	{	
	}
}
