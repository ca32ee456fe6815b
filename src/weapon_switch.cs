/*
 * Every 0.3 seconds compares the weapon preference with the last seen id. On a change it plays a
 * sound and hides all weapons, then shows the child named by the id. Start first resets the
 * preference to the M4 id.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class weapon_switch : MonoBehaviour
{
	public GameObject[] weapon;
	private string weaponId;
	public weapon_switch () {}

	IEnumerator Start () {
		PlayerPrefs.SetString("weapon","com.AlroNo.Survivor.M4");
		while(true)
		{
			if(weaponId != PlayerPrefs.GetString("weapon")) {
				audio.Play();
				for(int i=0; i<weapon.Length;i++) weapon[i].gameObject.SetActive(false);
				weaponId = PlayerPrefs.GetString("weapon");
			}
			transform.FindChild(weaponId).gameObject.SetActive(true);
			yield return new WaitForSeconds (0.3f);
		}
	}
	void Update () {}
}
