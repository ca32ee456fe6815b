/*
 * On start, lowers stored health by 10, clamped at 0, e.g. 5 becomes 0.
 */
using UnityEngine;

[System.Serializable]
public class ReduceLife : MonoBehaviour
{	
	public virtual void Start ()
	{
		PlayerPrefs.SetFloat("health", PlayerPrefs.GetFloat("health") - 10);
		if(PlayerPrefs.GetFloat("health") < 0) PlayerPrefs.SetFloat("health", 0);
	}
	
	public virtual void Update ()
	{
	}
}
