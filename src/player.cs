/*
 * Drives a first-person player. Start reads and writes PlayerPrefs values to set up grenade stocks
 * and starting health, which is capped at 300, and caches the controller, the transform and the
 * health TextMesh. Update toggles pause with P. It shows health, or loads the "Failed" level once
 * health reaches zero. It also turns the view from the K/H/U/J keys, clamping pitch and zeroing
 * roll each frame. OnGUI draws a radar marker rotated by the player's yaw, and the two coroutines
 * hide the weapon meshes for a time.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class player : MonoBehaviour
{
	public float speed = 6f;

	public float jumpSpeed = 8f;

	public float gravity = 20f;

	public float speedLook = 0.3f;

	public float health = 100;

	public Vector3 tMove;

	public string tRotate;

	/// <summary>
	/// Update divides this look input by 100 each frame before adding key input, so it acts as a
	/// one-frame value. With K held it reads 1 on the first frame, then 1 + 1/100 = 1.01.
	/// </summary>
	public float tRotH;

	public float tRotV;

	public bool blink;

	public Texture radarPlayer;

	private Vector3 moveDirection = Vector3.zero;

	private CharacterController controller;

	private Transform myTransform;

	private float mySpeed;

	private TextMesh objHealth;

	private TextMesh objDegree;

	private TextMesh objNoKill;

	public virtual void Start()
	{
		PlayerPrefs.SetFloat("com.AlroNo.Survivor.M4", 1);
		// class_handler receives the inspector value here, before the stored bonus is added below.
		class_handler.health = health;
		// Each grenade stock becomes 3 when its unlock key holds a non-zero value, else 0.
		if (PlayerPrefs.GetFloat("com.AlroNo.Survivor.Grenade") != 0)
		{
			PlayerPrefs.SetFloat("grenade", 3);
		}
		else
		{
			PlayerPrefs.SetFloat("grenade", 0);
		}
		if (PlayerPrefs.GetFloat("com.AlroNo.Survivor.Grenade1") != 0)
		{
			PlayerPrefs.SetFloat("grenade1", 3);
		}
		else
		{
			PlayerPrefs.SetFloat("grenade1", 0);
		}
		health = health + PlayerPrefs.GetFloat("health");
		// Caps at 300: a base of 100 plus a stored bonus of 250 gives 350, which becomes 300.
		if (!(health <= 300))
		{
			health = 300;
		}
		controller = (CharacterController)GetComponent(typeof(CharacterController));
		myTransform = this.transform;
		PlayerPrefs.SetFloat("life", 100);
		mySpeed = PlayerPrefs.GetFloat("speed");
		objHealth = (TextMesh)this.transform.Find("DigitalPanel/Health").GetComponent(typeof(TextMesh));
		objNoKill = (TextMesh)this.transform.Find("Camera/Inventory/itemDeath/nokill").GetComponent(typeof(TextMesh));
	}

	public virtual void OnGUI()
	{
		GUI.depth = 2;
		Matrix4x4 matrix = GUI.matrix;
		// Rotates the GUI by the player's yaw around the radar centre, a tenth of the screen width
		// from the top-left. The saved matrix is restored afterwards so later GUI draws are not
		// rotated.
		GUIUtility.RotateAroundPivot(this.transform.eulerAngles.y, new Vector2(Screen.width * 0.1f, Screen.width * 0.1f));
		// The marker is 20% of screen width and centred on the pivot: 1000 px gives a 200 px
		// square from 0 to 200.
		int width = Screen.width * 20 / 100;
		GUI.DrawTexture(new Rect(Screen.width * 0.1f - width / 2, Screen.width * 0.1f - width / 2, width, width), radarPlayer, ScaleMode.StretchToFill, true, 10f);
		GUI.matrix = matrix;
	}

	public virtual void AreaDamageEnemies(Vector3 location, float radius)
	{
		Collider[] hitColliders = Physics.OverlapSphere(location, radius);
		int i = 0;
		int length = hitColliders.Length;
		for (; i < length; i++)
		{
			if (hitColliders[i].gameObject.tag == "zombie")
			{
				hitColliders[i].gameObject.SetActive(true);
			}
		}
	}

	public virtual void Update()
	{
		// P toggles pause by switching timeScale between 0 and 1.
		if (Input.GetKeyDown(KeyCode.P))
		{
			if (Time.timeScale != 0)
			{
				Time.timeScale = 0;
			}
			else
			{
				Time.timeScale = 1;
			}
		}
		if (!(health <= 0))
		{
			objHealth.text = RuntimeServices.op_Addition(Mathf.Round(health), string.Empty);
		}
		else
		{
			objHealth.text = "0\n%";
		Application.LoadLevel("Failed");
		}
		tRotH /= 100;
		tRotV /= 100;
		if (Input.GetKey(KeyCode.K))
		{
			tRotH += 1;
		}
		if (Input.GetKey(KeyCode.H))
		{
			tRotH -= 1;
		}
		if (Input.GetKey(KeyCode.U))
		{
			tRotV += 1;
		}
		if (Input.GetKey(KeyCode.J))
		{
			tRotV -= 1;
		}
		if (tRotH != 0)
		{
			// Turn rate is half of speedLook plus 1 minus the stored focus as a fraction. With
			// speedLook 0.3 and focus 50, that is 0.15 + 0.5 = 0.65 degrees per unit of tRotH.
			myTransform.Rotate(Vector3.up * (speedLook / 2 + (1 - 1 * PlayerPrefs.GetFloat("focus") / 100)) * tRotH);
		}
		if (tRotV != 0)
		{
			myTransform.Rotate(Vector3.left * (speedLook / 2 + (1 - 1 * PlayerPrefs.GetFloat("focus") / 100)) * tRotV);
		}
		// eulerAngles.x reads in 0..360, so pitch one way appears as 335..360 and the other as
		// 0..35. Values between 200 and 335 snap to 335, and values between 35 and 180 snap to 35.
		if (myTransform.eulerAngles.x >= 335)
		{
		}
		else
		{
			if (!(myTransform.eulerAngles.x <= 200))
			{
				Vector3 eulerAngles = myTransform.eulerAngles;
				eulerAngles.x = 335;
				myTransform.eulerAngles = eulerAngles;
			}
		}
		if (myTransform.eulerAngles.x <= 35)
		{
		}
		else
		{
			if (!(myTransform.eulerAngles.x >= 180))
			{
				Vector3 eulerAngles = myTransform.eulerAngles;
				eulerAngles.x = 35;
				myTransform.eulerAngles = eulerAngles;
			}
		}
		// Roll is zeroed because combined local yaw and pitch rotations can tilt the z axis.
		Vector3 levelAngles = myTransform.eulerAngles;
		levelAngles.z = 0;
		myTransform.eulerAngles = levelAngles;
	}

	public virtual IEnumerator AnimateHand()
	{
		// Hides the Plane01 mesh under the root's m4a1 object for one second.
		this.transform.root.Find("m4a1/Plane01").renderer.enabled = false;
		yield return new WaitForSeconds(1);
		this.transform.root.Find("m4a1/Plane01").renderer.enabled = true;
	}

	public virtual void OnControllerColliderHit(ControllerColliderHit hit)
	{
		// Push force grows with stored energy, from 2 at 0 to 10 at 100. It is applied equally on
		// all three axes at the player's position.
		float force = 2 + 8 * PlayerPrefs.GetFloat("energy") / 100;
		// Only objects not tagged "stage" that have a rigidbody are pushed.
		if (hit.gameObject.tag != "stage" && (bool)hit.gameObject.rigidbody)
		{
			hit.gameObject.rigidbody.AddForceAtPosition(new Vector3(force, force, force), this.transform.position);
		}
	}

	public virtual IEnumerator blinkBlink()
	{
		bool onOff = true;
		float count = 0;
		Transform skin0 = this.transform.Find("m4a1/Object01");
		Transform skin1 = this.transform.Find("m4a1/Plane01");
		Transform skin2 = this.transform.Find("m4a1/Plane02");
		Transform skin3 = this.transform.Find("m4a1/Plane03");
		Transform skin4 = this.transform.Find("m4a1/Plane04");
		Transform skin5 = this.transform.Find("m4a1/Plane05");
		Transform skin6 = this.transform.Find("m4a1/Plane06");
		// blink stays true for the whole flash: 10 steps of 0.2 s, about two seconds.
		blink = true;
		for (; count < 10; count++)
		{
			// All seven meshes follow skin0, so each step flips them all to the opposite of
			// skin0's current state.
			if (skin0.renderer.enabled == onOff)
			{
				skin0.renderer.enabled = false;
				skin1.renderer.enabled = false;
				skin2.renderer.enabled = false;
				skin3.renderer.enabled = false;
				skin4.renderer.enabled = false;
				skin5.renderer.enabled = false;
				skin6.renderer.enabled = false;
			}
			else
			{
				skin0.renderer.enabled = true;
				skin1.renderer.enabled = true;
				skin2.renderer.enabled = true;
				skin3.renderer.enabled = true;
				skin4.renderer.enabled = true;
				skin5.renderer.enabled = true;
				skin6.renderer.enabled = true;
			}
			yield return new WaitForSeconds(0.2f);
		}
		blink = false;
	}

	public virtual void Main()
	{
	}
}
