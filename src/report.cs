/*
 * Fills this object's TextMesh at start from class_handler's round statistics, choosing the line
 * by which bool flags are set. When several flags are set, the last one checked wins. The result
 * flag instead computes a letter grade from accuracy plus a bonus for success.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class report : MonoBehaviour
{
	public bool previousKilled;

	public bool zombieKilled;

	public bool accuracy;

	public bool health;

	public bool headShot;

	public bool bulletUsed;

	public bool bulletWasted;

	public bool result;

	public bool success;

	public bool status;

	public virtual void Start()
	{
		if (previousKilled)
		{
			((TextMesh)GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition("Previous killed : ", class_handler.zombiePreviousKilled);
		}
		if (zombieKilled)
		{
			((TextMesh)GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition(string.Empty, class_handler.zombieKilled);
		}
		if (accuracy)
		{
			((TextMesh)GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("accuracy : ", Mathf.FloorToInt(class_handler.bulletHit / (class_handler.bulletUsed + 0.1f) * 100)), "%");
		}
		if (headShot)
		{
			((TextMesh)GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition("head shot : ", class_handler.headShot);
		}
		if (bulletUsed)
		{
			((TextMesh)GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition("bullet used : ", class_handler.bulletUsed);
		}
		if (bulletWasted)
		{
			((TextMesh)GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition("bullet wasted : ", class_handler.bulletUsed - class_handler.bulletHit);
		}
		if (status)
		{
			if (!(class_handler.zombieKilled <= class_handler.zombiePreviousKilled))
			{
				((TextMesh)GetComponent(typeof(TextMesh))).text = "STATUS: New Record!!";
			}
			else
			{
				((TextMesh)GetComponent(typeof(TextMesh))).text = "STATUS: No progress, try again";
			}
		}
		// Thresholds run low to high so the highest one passed wins: above 60 very good, above 40
		// minor, above 0 wounded, else badly wounded.
		if (health)
		{
			((TextMesh)GetComponent(typeof(TextMesh))).text = "health : badly wounded";
			if (!(class_handler.health <= 0))
			{
				((TextMesh)GetComponent(typeof(TextMesh))).text = "health : wounded";
			}
			if (!(class_handler.health <= 40))
			{
				((TextMesh)GetComponent(typeof(TextMesh))).text = "health : minor";
			}
			if (!(class_handler.health <= 60))
			{
				((TextMesh)GetComponent(typeof(TextMesh))).text = "health : very good";
			}
		}
		if (!this.result)
		{
			return;
		}
		// The rating is 60% of the floored accuracy, and health is weighted 0. For 89% accuracy,
		// integer division gives 89*60/100 = 53, and success adds 30 for 83.
		float rating = Mathf.FloorToInt(class_handler.bulletHit / (class_handler.bulletUsed + 0.1f) * 100) * 60 / 100 + 0 * class_handler.health;
		if (success)
		{
			rating += 30;
		}
		// Grades overwrite upward: F from 0, D 30, C 50, B- 60, B 65, B+ 70, A- 75, A 80, A+ 85. A
		// rating of 83 ends as A.
		if (!(rating < 0))
		{
			((TextMesh)GetComponent(typeof(TextMesh))).text = "F";
		}
		if (!(rating < 30))
		{
			((TextMesh)GetComponent(typeof(TextMesh))).text = "D";
		}
		if (!(rating < 50))
		{
			((TextMesh)GetComponent(typeof(TextMesh))).text = "C";
		}
		if (!(rating < 60))
		{
			((TextMesh)GetComponent(typeof(TextMesh))).text = "B-";
		}
		if (!(rating < 65))
		{
			((TextMesh)GetComponent(typeof(TextMesh))).text = "B";
		}
		if (!(rating < 70))
		{
			((TextMesh)GetComponent(typeof(TextMesh))).text = "B+";
		}
		if (!(rating < 75))
		{
			((TextMesh)GetComponent(typeof(TextMesh))).text = "A-";
		}
		if (!(rating < 80))
		{
			((TextMesh)GetComponent(typeof(TextMesh))).text = "A";
		}
		if (!(rating < 85))
		{
			((TextMesh)GetComponent(typeof(TextMesh))).text = "A+";
		}
		// The colour is dark red below 50 and dark green from 50.
		if (!(rating >= 50))
		{
			((TextMesh)GetComponent(typeof(TextMesh))).color = new Color(0.5f, 0, 0, 1);
		}
		if (!(rating < 50))
		{
			((TextMesh)GetComponent(typeof(TextMesh))).color = new Color(0, 0.5f, 0, 1);
		}
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
