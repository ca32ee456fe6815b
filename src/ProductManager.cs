/*
 * Shows the child named by the stored product key, then every half second handles a pending use
 * request. An owned item is refused; otherwise, if point covers use_point, the item is bought and
 * points deducted, or else the purchase fails. Each outcome goes to JSSceneManager.message, and
 * use is deleted so each request runs once.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ProductManager : MonoBehaviour
{	
	public virtual IEnumerator Start ()
	{
		transform.FindChild(PlayerPrefs.GetString("product")).gameObject.SetActive(true);
		
		while(true)
		{
			if(string.IsNullOrEmpty(PlayerPrefs.GetString("use")) == false)
			{
				// Ownership is a float stored under the item's own key and set to 1 on purchase.
				if(PlayerPrefs.GetFloat(PlayerPrefs.GetString("use")) != 0) JSSceneManager.message = "Item have been purchased. No transaction";
				else if(PlayerPrefs.GetFloat("point") >= PlayerPrefs.GetFloat("use_point"))
				{
					if(PlayerPrefs.GetString("use") == "com.AlroNo.Survivor.Heart")
					{
						// Only at 100 or above is the heart refused; below it 50 is added, capped
						// at 100.
						if(PlayerPrefs.GetFloat("health") >= 100)
						{
							Debug.Log("hit");
							PlayerPrefs.SetFloat("health", 100);
							JSSceneManager.message = "Maximum Health, No Changes.";
						}
						else
						{
							// E.g. health 70 becomes 120, then clamps to 100.
							PlayerPrefs.SetFloat("health", PlayerPrefs.GetFloat("health") + 50);
							
							if(PlayerPrefs.GetFloat("health") > 100) PlayerPrefs.SetFloat("health", 100);
							
							PlayerPrefs.SetFloat("point", PlayerPrefs.GetFloat("point") - PlayerPrefs.GetFloat("use_point"));
							JSSceneManager.message = "Purchase success, points deducted";
						}
					}
					else
					{
						PlayerPrefs.SetFloat(PlayerPrefs.GetString("use"), 1);
						PlayerPrefs.SetFloat("point", PlayerPrefs.GetFloat("point") - PlayerPrefs.GetFloat("use_point"));
						JSSceneManager.message = "Purchase success, points deducted";
					}
					if(this.audio) this.audio.Play();
				}
				else JSSceneManager.message = "Purchase failed, not enough point";
				PlayerPrefs.DeleteKey("use");
			}
			yield return new WaitForSeconds(0.5f);
		}
	}
	
	public virtual void Update ()
	{
	}
}
