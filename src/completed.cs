/*
 * Stores 2 under "case" plus the current case number, for example "case3".
 */
using UnityEngine;

[System.Serializable]
public class completed : MonoBehaviour {
	
	public void Start () {
		float caseid = PlayerPrefs.GetFloat("case");
		PlayerPrefs.SetFloat("case"+caseid, 2);
	}
	
	public void Update () {
	}
}
