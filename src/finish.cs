/*
 * Once the parent's game has no zombies left, shows FINISH, and entering the trigger saves the
 * stage result and loads level 3.
 */
using UnityEngine;

public class finish : MonoBehaviour {

	public float stage;

	void Start()
	{}

	void Update()
	{
		Transform Msg = transform.Find("Msg");
		
		if (transform.parent.GetComponent<game>().zombieNum <= 0)
			((TextMesh)Msg.GetComponent(typeof(TextMesh))).text = "FINISH";
	}

	void OnTriggerEnter(Collider other)
	{
		if (transform.parent.GetComponent<game>().zombieNum <= 0)
		{
			float myStar;
			myStar = 0;

			// Each zombie death costs one star, from 5 down to 0, so two deaths give 3.
			myStar = 5 - Mathf.Clamp(transform.parent.GetComponent<game>().zombieDie,0,5);

			if (PlayerPrefs.GetFloat("stage"+stage+"star") < myStar)
				PlayerPrefs.SetFloat("stage"+stage+"star",myStar);

			PlayerPrefs.SetFloat("scoreStar",myStar);

			// unlock rises to this stage whenever the stage is above the stored value.
			if (PlayerPrefs.GetFloat("unlock") + 1 <= stage)
				PlayerPrefs.SetFloat("unlock",stage);

			Application.LoadLevel(3);
	 	}
 	}

}
