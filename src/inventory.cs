/*
 * Each physics step shows the PlayerPrefs float stored under type on the child nos text.
 */
using UnityEngine;

[System.Serializable]
public class inventory : MonoBehaviour {
public string type;

	
	public virtual void  FixedUpdate (){
		Transform numberOut=transform.Find("nos");
		(numberOut.GetComponent(typeof(TextMesh)) as TextMesh).text="" + PlayerPrefs.GetFloat(type);
	}
}
