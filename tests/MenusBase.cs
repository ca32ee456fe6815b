// Shared by the menu tests: the main camera 10 units before the menu, the loading marker, clicks.
using System;
using UnityEngine;

public abstract class MenusBase : World
{
	protected GameObject Cam, Load;
	protected Texture On = new Texture();
	protected static readonly Type MR = typeof(MeshRenderer), TM = typeof(TextMesh), AS = typeof(AudioSource);

	protected void Scene()
	{
		Cam = Make("Cam", "MainCamera");
		Add<Camera>(Cam).transform.position = new Vector3(0, 0, -10);
		Load = C(null, "Load", MR);
		Load.tag = "loading";
	}

	// An object with these components; a sound gets a clip and waits to be played.
	protected static GameObject C(GameObject parent, string name, params Type[] types)
	{
		GameObject go = Make(name, null, parent ? parent.transform : null);
		foreach (Type t in types) go.AddComponent(t);
		if (go.audio) { go.audio.clip = new AudioClip(9); go.audio.playOnAwake = false; }
		return go;
	}

	// Clicks where the main camera shows a world-placed button.
	protected static void Tap(GameObject go) { Tap(go.transform.position); }

	protected static void Btn(float x, float y) { Host.Click(x, y); Host.Frame(); }
	// The 3:1 buttons of 7% screen width in the bottom corners.
	protected static void Right() { Btn(917, 732); }
	protected static void Left() { Btn(106, 732); }
	protected static float F(string key) { return PlayerPrefs.GetFloat(key); }
	protected static string Txt(GameObject go, string child = null) { return (child == null ? go : go.transform.Find(child).gameObject).GetComponent<TextMesh>().text; }
	protected static int Level { get { return Application.loadedLevel; } }
}
