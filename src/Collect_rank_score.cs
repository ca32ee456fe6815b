/*
 * Waits until data reports completed, then writes this month's kill count from PlayerPrefs into
 * the Text on the same GameObject.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class Collect_rank_score : MonoBehaviour {

public collect_rank data;

	public virtual IEnumerator Start (){
		while(!data.completed)
			yield return new WaitForEndOfFrame();
		
		// The key is killed_, then the month number, an underscore and the year.
		GetComponent<Text>().text = "You have killed " + PlayerPrefs.GetFloat("killed_" + System.DateTime.Now.Month + "_"+ System.DateTime.Now.Year) +" Zombies this month";
	
	}
	
	public virtual void Update (){
	}
	
	public virtual void Main (){
	}
}
