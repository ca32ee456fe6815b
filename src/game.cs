/*
 * Draws the in-level pause button and a sliding pause menu. At Start it applies the stored mute
 * setting and reads credit and the tagged player and score objects. Pausing sets Time.timeScale to
 * 0, and resuming sets it back to 1.
 */
using UnityEngine;

public class game : MonoBehaviour
{
	GameObject gp;
	GameObject gs;

	public float zombieNum;
	public float zombieDie;
	public Texture texPanel;
	public Texture texPerson;
	public Texture texArrow;
	public float credit;

	public GUIStyle myStyle;

	public float zombieMax;
	public Texture texMenuPause;
	public Texture texButtPause;
	public Texture texButtMain;
	public Texture texButtResume;
	public Texture texDark;
	public Texture texDetect;
	public Texture texTagInfected;
	public Texture texTagObject;
	public Texture texTagMouse;
	public Texture texTagSmokeBomb;

	public bool pause;

	public Texture texHealth;

	public float menuSlide = 200;

	public float setZombieScan = 15;
	public float setZombieSpeed = 1;
	public float setZombieStrength = -20;

	void Start()
	{
		if (PlayerPrefs.GetInt("volume_off") == 0) 
		{
			AudioListener.pause = false;
			AudioListener.volume = 1;
		}
		else
		{
			AudioListener.pause = true;
			AudioListener.volume = 0;
		}
		credit = PlayerPrefs.GetFloat("credit");
		gp = GameObject.FindWithTag("Player");
		gs = GameObject.FindWithTag("score");
	}

	void Update()
	{
	}

	void OnGUI()
	{
		int lg;
		lg = (Screen.width * 20)/100;

		lg = (Screen.width * 10)/100;

		lg = (Screen.width * 40)/100;

		// Only this last value, 15% of width, sizes the pause button. At 1000 by 600 the button
		// sits at y -96 and is 150 high, so only its bottom 54 px show.
		lg = (Screen.width * 15)/100;

		if (GUI.Button(new Rect(Screen.width/2 - lg/2,-Screen.height*0.16f,lg*1.5f,lg), texButtPause, myStyle))
		{
			if (!pause)
				{
				Time.timeScale = 0;
				pause = true;
				}
			else
				{
				Time.timeScale = 1;
				pause = false;
				// Resuming through this button also shows the info message, while the menu's
				// Resume button does not.
				StartCoroutine(GameObject.FindWithTag("info").GetComponent<info>().show("Active"));
				}
			transform.Find("Sound").audio.Play();
		}
		// menuSlide moves 3% of width per OnGUI call, toward 0 while paused and toward 30% of
		// width otherwise. At 1000 px wide that is 30 per call, up to an offset of 300.
		lg = (Screen.width * 30)/100;

		if (pause == true)
		{
			if (menuSlide > 0)
				menuSlide -= lg/10;
		}
		else{
			if (menuSlide < lg)
				menuSlide += lg/10;
		}

		lg = (Screen.width * 20)/100;
		float swp = -Screen.width*0.114f;
		// Every menu item is shifted up by menuSlide. At 0 the menu sits on screen, and at its
		// maximum it is pushed above the top edge.
		GUI.DrawTexture(new Rect(Screen.width*0.437f + swp,Screen.height*0 - menuSlide,lg,lg), texMenuPause, ScaleMode.StretchToFill, true, 10.0f);
		lg = (Screen.width * 5)/100;
		GUI.DrawTexture(new Rect(Screen.width*0.46f + swp,Screen.height*0.09f - menuSlide,(lg*3),lg), texButtMain, ScaleMode.StretchToFill, true, 10.0f);
		if (GUI.Button(new Rect(Screen.width*0.46f + swp,Screen.height*0.09f - menuSlide,(lg*3),lg), string.Empty, myStyle))
			{
			// timeScale is restored before loading, since it otherwise carries over into the next
			// level.
			Time.timeScale = 1;
			Application.LoadLevel(2);
			}

		GUI.DrawTexture(new Rect(Screen.width*0.46f + swp,Screen.height*0.17f - menuSlide,(lg*3),lg), texButtResume, ScaleMode.StretchToFill, true, 10.0f);
		if (GUI.Button(new Rect(Screen.width*0.46f + swp,Screen.height*0.17f - menuSlide,(lg*3),lg), string.Empty, myStyle))
			{
			Time.timeScale = 1;
			pause = false;
			}
	}
}
