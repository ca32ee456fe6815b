/*
 * Cycles the TextMesh on this object through nine fixed tip lines. A new tip is shown every five
 * seconds for as long as the coroutine keeps running.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class tips : MonoBehaviour
{
	public tips () {}

	IEnumerator Start () {
	    // Starts at a whole number from 0 to 8, one of the tips below, so their equality checks can match.
	    float point = Mathf.Round(UnityEngine.Random.value * 8);
		while(true)
		{
			if(point==0) GetComponent<TextMesh>().text = "Tips : Don't kill but save them";
			if(point==1) GetComponent<TextMesh>().text = "Tips : Throw smoke bomb to blind zombie";
			if(point==2) GetComponent<TextMesh>().text = "Tips : Increase energy to push obstacle";
			if(point==3) GetComponent<TextMesh>().text = "Tips : Get enough bullet before start mission";
			if(point==4) GetComponent<TextMesh>().text = "Tips : Shoot boxes to retrieve cash";
			if(point==5) GetComponent<TextMesh>().text = "Tips : License-to-kill allow you to kill";
			if(point==6) GetComponent<TextMesh>().text = "Tips : Time inteference return your life";
			if(point==7) GetComponent<TextMesh>().text = "Tips : Level up cash to get more cash";
			if(point==8) GetComponent<TextMesh>().text = "Tips : Target mode gives smoother shooting";
			// After tip 8, the value resets to 0 and the increment below makes it 1, so the cycle
			// continues 1 to 8. For example, a start of 7 shows 7, 8, 1, 2.
			if(point>=8) point = 0;
			point+=1;
			yield return new WaitForSeconds (5);
		}
	}
}
