// A stage as its scripts look it up: the player with its panel, hand, hurt sound and camera (inventory,
// cut flash, weapon switch holding the M4 with its flash and voice), the GameController, info and kill
// counter; plus enemies, props and ways to fire, tap and walk.
using UnityEngine;

public abstract class StageLayout : World
{
	protected GameObject P, Cam, Gun, GC;
	protected player Pl;
	protected weapon W;
	protected game G;
	protected TextMesh Info;

	protected StageLayout()
	{
		P = Make("Player", "Player");
		Pl = Add<player>(P); Add<Interaction>(P); Add<CharacterController>(P); Snd(P);
		Kid(P, "DigitalPanel/Health", typeof(TextMesh));
		Kid(P, "m4a1/Plane01", typeof(MeshRenderer));
		Snd(Kid(P, "SoundHurt"));
		Cam = Kid(P, "Camera", typeof(Camera), typeof(camera));
		Cam.tag = "MainCamera";
		Kid(Cam, "Inventory/itemDeath/nokill", typeof(TextMesh));
		Snd(Kid(Cam, "Inventory"));
		Kid(Cam, "Cut", typeof(MeshRenderer), typeof(flash));
		GameObject h = Kid(Cam, "Switch/com.AlroNo.Survivor.M4");
		h.transform.localPosition = Vector3.forward;
		Add<weapon_switch>(Kid(Cam, "Switch", typeof(AudioSource))).weapon = new[] { h };
		Kid(h, "Flash", typeof(MeshRenderer), typeof(flash));
		Gun = Kid(h, "Gun", typeof(AudioSource), typeof(LineRenderer));
		Gun.GetComponent<LineRenderer>().SetVertexCount(2);
		Snd(Kid(Gun, "voice"));
		W = Add<weapon>(Gun);
		W.typeM4 = true;
		W.blood1 = W.bloodFall = W.spark = Host.Prefab("fx", Make("fx"));
		Host.Prefab("SoundShoot", Make("SoundShoot", "sound"));
		GC = Make("GC", "GameController");
		G = Add<game>(GC);
		Snd(Kid(GC, "Sound"));
		GameObject i = Make("Info", "info");
		Info = Add<TextMesh>(i); Add<info>(i);
		Kid(i, "Dark", typeof(MeshRenderer));
		GameObject k = Make("Count", "zombieCount");
		Add<GUIText>(k); Add<font>(k);
	}

	// The child at path under root, made where missing (at the parent's origin and turn), with the components given.
	protected static GameObject Kid(GameObject root, string path, params System.Type[] types)
	{
		Transform t = root.transform;
		foreach (string n in path.Split('/'))
			if (t.Find(n)) t = t.Find(n);
			else { t = Make(n, null, t).transform; t.localPosition = Vector3.zero; t.localRotation = Quaternion.identity; }
		foreach (var c in types) t.gameObject.AddComponent(c);
		return t.gameObject;
	}

	protected static AudioSource Snd(GameObject g) { var a = Add<AudioSource>(g); a.clip = new AudioClip(1); return a; }

	protected static GameObject At(GameObject g, float x, float z) { g.transform.position = new Vector3(x, 0, z); return g; }

	// A zombie on the gun's line (x 0) at z; part "head" or an infect marker's name puts that collider round it.
	protected static zombie Zombie(float z, string part = null)
	{
		GameObject g = At(Make("Zombie", "zombie"), 0, z);
		Add<CharacterController>(g); Add<Animation>(g);
		if (part != null)
		{
			GameObject c = Kid(g, part, typeof(SphereCollider));
			c.GetComponent<SphereCollider>().radius = 0.7f;
			if (part == "head") c.tag = "head"; else { Add<MeshRenderer>(c); Add<infect>(c); }
		}
		return Add<zombie>(g);
	}

	protected static dog Dog(float x, float z)
	{
		GameObject g = At(Make("Dog", "dog"), x, z);
		Add<CharacterController>(g); Add<Animation>(g); Add<AudioSource>(g);
		return Add<dog>(g);
	}

	protected item Item(string type, float x)
	{
		item it = Add<item>(Kid(Cam, "Inventory/" + type));
		it.type = type;
		it.transform.localPosition = new Vector3(x, 0.3f, 1);
		return it;
	}

	// A laser at z turned by yaw: Sphere1 one unit ahead casts its beam, Sphere2 takes the shots.
	protected static laser Laser(float z, float yaw)
	{
		GameObject root = At(Make("Lasers"), 0, z), l = Kid(root, "Laser");
		l.transform.rotation = Quaternion.Euler(0, yaw, 0);
		Kid(l, "Sphere1").transform.localPosition = Vector3.forward;
		Kid(l, "Sphere2", typeof(SphereCollider)).tag = "laser";
		Kid(root, "position1");
		Kid(root, "position2").transform.position = l.transform.position + l.transform.forward * 100;
		return Add<laser>(l);
	}

	// A crate at z; its break pieces (tagged debris) and the money it drops (Mark tagged money).
	protected static crate Crate(float z)
	{
		GameObject b = Make("CrateBreak", "debris"), m = Make("itemMoney");
		for (int i = 1; i <= 12; i++) Kid(b, "Box" + i.ToString("00"), typeof(MeshRenderer), typeof(BoxCollider));
		Kid(m, "Mark", typeof(MeshRenderer), typeof(AudioSource), typeof(itemTake)).tag = "money";
		Kid(m, "Mark/nos", typeof(TextMesh));
		Kid(m, "Cube", typeof(MeshRenderer));
		Host.Prefab("CrateBreak", b); Host.Prefab("itemMoney", m);
		GameObject c = At(Make("Crate"), 0, z);
		Add<BoxCollider>(c); Add<MeshRenderer>(c);
		return Add<crate>(c);
	}

	// The finish for a stage, a trigger under the GameController at x 3, off the gun's line.
	protected GameObject Finish(float stage)
	{
		GameObject f = At(Kid(GC, "Finish", typeof(SphereCollider)), 3, 0);
		f.GetComponent<SphereCollider>().isTrigger = true;
		Kid(f, "Msg", typeof(TextMesh));
		Add<finish>(f).stage = stage;
		return f;
	}

	// Holds F for the time given.
	protected static void Fire(float seconds)
	{
		Host.Keys(KeyCode.F);
		Host.Run(seconds);
		Host.Keys();
	}

	// Single shots, each followed by the half second the fire rate asks.
	protected static void Shoot(int n)
	{
		for (int i = 0; i < n; i++) { Fire(0.02f); Host.Run(0.5f); }
	}

	// The player walks by the offset.
	protected void Walk(float x, float z) { P.GetComponent<CharacterController>().Move(new Vector3(x, 0, z)); Host.Frame(); }

	protected static int Count(string tag) { return GameObject.FindGameObjectsWithTag(tag).Length; }
}
