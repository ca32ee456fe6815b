using UnityEngine;
using System.Collections;

[System.Serializable]
public class collect_rank : MonoBehaviour {

public bool completed;
private float killed;

	/// <summary>
	/// Collects this month's kill count, kept by class_handler.saveKilled, then marks the ranking
	/// values complete.
	/// </summary>
	public virtual void Start (){
		killed = PlayerPrefs.GetFloat("killed_" + System.DateTime.Now.Month + "_" + System.DateTime.Now.Year);
		completed = true;
	}
}
