/*
 * On start, shows the float stored under the level key in the TextMesh.
 */
using UnityEngine;

[System.Serializable]
public class caseCount : MonoBehaviour
{
	public string level = "";
	
	public virtual void Start ()
	{
		((TextMesh)this.GetComponent(typeof(TextMesh))).text = string.Empty + PlayerPrefs.GetFloat(level);
	}
	
	public virtual void Update ()
	{
	}
}
