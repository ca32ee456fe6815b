/*
 * Clears JSSceneManager.message, then copies it into the TextMesh every second, so changes show up
 * to a second late.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class StoreMessage : MonoBehaviour
{	
	public virtual IEnumerator Start ()
	{
		JSSceneManager.message = "";
		while(true)
		{
			yield return new WaitForSeconds(1);
			((TextMesh)this.GetComponent(typeof(TextMesh))).text = JSSceneManager.message;
		}
	}
	
	public virtual void Update ()
	{
	}
}
