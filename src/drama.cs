/*
 * Runs the story cutscenes. The act1, act2 and act3 flags each choose a scripted sequence that
 * types or swaps narration text, moves or spins tagged scene objects, and then loads another
 * level. act1 starts in Start and also drifts the object and tints the earth each physics step.
 * act2 and act3 are polled in FixedUpdate and cleared once their coroutines start. A skip button
 * loads level 8 through gotoLevel, whose Loading renderer also hides that button.
 */
using UnityEngine;
using System.Collections;

public class drama : MonoBehaviour
{
	public bool act1;
	public bool act2;
	public bool act3;

	public bool action;
	public bool textFinish;
	public Texture texButtSkip;
	public GUIStyle myStyle;
	public Color color;

	GameObject satellite;

	void Start()
	{
		// satellite is looked up once here because countYear writes the year label under it.
		satellite = GameObject.FindWithTag("satellite");
		if (act1)
		{
			StartCoroutine(Drama1());
			StartCoroutine(countYear());
		}

		// PlayerPrefs.GetInt returns 0 for a missing key, so audio stays on unless a nonzero
		// volume_off was stored.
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
	}

	void FixedUpdate()
	{
		if (act1)
		{
			GameObject earth;
			Vector3 pos = transform.position;
			pos.x = (pos.x - 0.001f);
			transform.position = pos;
			earth = GameObject.FindWithTag("earth");

			// Each physics step moves the tint toward red. Red is capped at 0.5, while green and
			// blue keep falling by 0.001.
			color.r = color.r + 0.001f;
			color.g = color.g - 0.001f;
			color.b = color.b - 0.001f;

			color.r = Mathf.Clamp(color.r,0,0.5f);

			earth.renderer.material.SetColor("_TintColor", color);
		}

		if (act2)
		{
			// Clearing the flag right after starting keeps the sequence from restarting on the
			// next physics step.
			StartCoroutine(Drama2());
			act2 = false;
		}

		if (act3)
		{
			StartCoroutine(Drama3());
			StartCoroutine(Event_Guy());
			act3 = false;
		}
	}

	void OnGUI()
	{
		// The button is hidden once gotoLevel shows Loading, so it disappears as soon as a load
		// has begun.
		if (!transform.Find("Loading").renderer.enabled)
		{
			int btnsize;
			// The skip button is 7% of screen width high and three times that wide, in the
			// bottom-right corner. At 1000 px wide it is 210 by 70.
			btnsize = (Screen.width * 7)/100;
			GUI.DrawTexture(new Rect(Screen.width - (btnsize*3),Screen.height - btnsize,(btnsize*3),btnsize), texButtSkip, ScaleMode.StretchToFill, true, 10.0f);
			if (GUI.Button(new Rect(Screen.width - (btnsize*3),Screen.height - btnsize,(btnsize*3),btnsize), string.Empty, myStyle))
				StartCoroutine(gotoLevel(8));
		}
	}

	public IEnumerator Drama1()
	{
		// StartCoroutine runs s up to its first yield, so textFinish is already true when the wait
		// loop checks it. Each line then stays 3 s after typing ends, or 5 s for the last.
		StartCoroutine(s("Year 2050, the spreading of VOID-virus\nturn human into blood thirsty zombies."));
		while (textFinish) yield return new WaitForFixedUpdate();
		yield return new WaitForSeconds(3);
		StartCoroutine(s("The survivors formed rescue team to heal the\ninfected human."));
		while (textFinish) yield return new WaitForFixedUpdate();
		yield return new WaitForSeconds(3);
		StartCoroutine(s("You're one of them..."));
		while (textFinish) yield return new WaitForFixedUpdate();
		yield return new WaitForSeconds(5);
		StartCoroutine(gotoLevel(8));
	}

	public IEnumerator Drama2()
	{
		GetComponent<TextMesh>().text = "CAPTAIN AYDEN\nThis is captain Ayden report for duty\nover.";
		yield return new WaitForSeconds(3);
		GetComponent<TextMesh>().text = "EYE CORP\nCaptain, You're assign to Rebel mission\nClassified top secret, over";
		yield return new WaitForSeconds(3);
		GetComponent<TextMesh>().text = "CAPTAIN AYDEN\nI'm listening";
		yield return new WaitForSeconds(3);
		GetComponent<TextMesh>().text = "EYE CORP\nWe suspect the East Rebellion keep a\nsecret weapon at Klang Valley";
		yield return new WaitForSeconds(3);
		GetComponent<TextMesh>().text = "EYE CORP\nYour mission is to investigate for\nsecret weapon and report to us, over";
		yield return new WaitForSeconds(3);
		GetComponent<TextMesh>().text = "CAPTAIN AYDEN\nCopy that.. ";
		yield return new WaitForSeconds(3);
		GameObject Smoke;
		Smoke = GameObject.FindWithTag("Smoke");
		Smoke.particleEmitter.emit = true;
		// The crash spin runs alongside the remaining lines until level 2 loads.
		StartCoroutine(Event_Heli_Crash());
		GetComponent<TextMesh>().text = "CAPTAIN AYDEN\nShit, the engine is burnt";
		yield return new WaitForSeconds(3);
		GetComponent<TextMesh>().text = "CAPTAIN AYDEN\nMay Day, I need to make an emergency land...";
		yield return new WaitForSeconds(5);
		StartCoroutine(gotoLevel(2));
	}

	public IEnumerator Event_Heli_Crash()
	{
		GameObject Heli;
		Heli = GameObject.FindWithTag("Heli");
		while (true)
		{
			// Adds 1 degree of yaw per physics step with no end condition, so it keeps going until
			// the level changes.
			Vector3 angles = Heli.transform.localEulerAngles;
			angles.y = angles.y + 1;
			Heli.transform.localEulerAngles = angles;
			yield return new WaitForFixedUpdate();
		}
	}

	public IEnumerator Drama3()
	{
		float rotateSpeed = 0;
		while (true)
		{
			GameObject TheGuy;
			TheGuy = GameObject.FindWithTag("TheGuy");
			// The object first advances 0.1 per step until z reaches -3, and only then does the
			// figure spin.
			if (transform.position.z < -3)
			{
				Vector3 pos = transform.position;
				pos.z = (pos.z + 0.1f);
				transform.position = pos;
			}
			else
			{
				Vector3 angles = TheGuy.transform.localEulerAngles;
				// The spin starts at 0.1 degrees per step and gains 0.005 each step until
				// rotateSpeed reaches 7. After 100 steps it is 0.6 degrees per step.
				angles.y = angles.y + (0.1f + rotateSpeed);
				TheGuy.transform.localEulerAngles = angles;

				if (rotateSpeed < 7)
					rotateSpeed += 0.005f;
			}
			yield return new WaitForFixedUpdate();
		}
	}

	public IEnumerator Event_Guy()
	{
		GameObject Text;
		Text = GameObject.FindWithTag("Text");
		Text.GetComponent<TextMesh>().text = "Who is this guy, what happen to him";
		// The five lines stay for 6, 5, 5, 5 and 5 seconds, so level 5 loads about 26 s after act3
		// starts.
		yield return new WaitForSeconds(6);
		Text.GetComponent<TextMesh>().text = "I guess this has something to do with Eye Corp\nI never agree with them, lot's of conspiracy";
		yield return new WaitForSeconds(5);
		Text.GetComponent<TextMesh>().text = "Attacking weak rebellion, what are they\nreally afraid off";
		yield return new WaitForSeconds(5);
		Text.GetComponent<TextMesh>().text = "And what this Rebellion really fighting for?\nThey sacrify their life for this";
		yield return new WaitForSeconds(5);
		Text.GetComponent<TextMesh>().text = "I must find out, at least to stop this insanity";
		yield return new WaitForSeconds(5);
		Application.LoadLevel(5);
	}

	public IEnumerator s(string text)
	{	
		// Types the text one character every 0.05 s, so a 40-character line takes about 2 s.
		// textFinish stays true while the typing runs.
		int count = 0;

		transform.Find("text").GetComponent<TextMesh>().text = string.Empty;
		textFinish = true;
		while (count < text.Length)
		{
			transform.Find("text").GetComponent<TextMesh>().text += text[count];
			count++;
			yield return new WaitForSeconds(0.05f);
		}
		textFinish = false;
	}

	public IEnumerator countYear()
	{
		float year;
		year = 2050;

		while (true)
		{
			satellite.transform.Find("year").GetComponent<TextMesh>().text = "A.C\n" + year;

			yield return new WaitForSeconds(2);

			// The label shows 2050 at once and rises by one every 2 s until it holds at 2055.
			if (year < 2055)
				year += 1;
		}
	}

	public IEnumerator gotoLevel(int page)
	{
		// Loading is shown first, then one physics step passes before the level loads.
		transform.Find("Loading").renderer.enabled = true;
		yield return new WaitForFixedUpdate();
		Application.LoadLevel(page);
	}
}
