// Stand-in for the Unity engine (UnityEngine): the running world. It wakes components, runs the
// frame loop in Unity's order on simulated time (Start, FixedUpdate steps with physics, Update,
// coroutines, OnGUI, end of frame, destroys, scene loads), clones hierarchies and calls scripts'
// messages by name. Not Unity's code. Host is the host's side of it, for example/ and tests/.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class World
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> pending = new List<Component>();
		internal static List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static List<KeyValuePair<Object, double>> destroyAt = new List<KeyValuePair<Object, double>>();
		internal static double time, fixedTime, realtime;
		internal static float deltaTime = 0.02f, timeScale = 1;
		internal static int depth;
		internal static long frame;
		internal static object levelToLoad;
		internal static Action<int, string> loader;
		internal static Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
		static List<Action> later = new List<Action>();

		// For the outside stand-ins that answer as a device or a store would: at the start of the next frame.
		internal static void Later(Action answer) { later.Add(answer); }

		internal static void Reset()
		{
			objects.Clear(); pending.Clear(); scripts.Clear(); routines.Clear(); destroyAt.Clear(); prefabs.Clear(); later.Clear();
			time = fixedTime = realtime = 0; deltaTime = 0.02f; timeScale = 1; levelToLoad = null; loader = null;
		}

		static bool Live(Component c) { return !c.destroyed && !c.gameObject.asset && c.gameObject.activeInHierarchy; }

		internal static void Added(Component c)
		{
			// Outside a script call, a new component waits for the start of the next frame to get
			// Awake and OnEnable, unlike Unity, where AddComponent on an active object calls Awake
			// before it returns.
			if (depth > 0 && Live(c)) Wake(c); else pending.Add(c);
		}

		static void Wake(Component c)
		{
			pending.Remove(c);
			c.Wake();
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || mb.awake) return;
			mb.awake = true;
			scripts.Add(mb);
			Call(mb, "Awake");
			if (mb.enabled && Live(mb)) Call(mb, "OnEnable");
		}

		internal static void WakePending()
		{
			depth++;
			try { foreach (Component c in pending.ToArray()) if (Live(c)) Wake(c); }
			finally { depth--; }
		}

		internal static void ActiveChanged(GameObject go, bool active)
		{
			depth++;
			try
			{
				foreach (Transform t in Hierarchy(go.transform))
					foreach (Component c in t.gameObject.components.ToArray())
					{
						MonoBehaviour mb = c as MonoBehaviour;
						if (active && pending.Contains(c) && Live(c)) Wake(c);
						else if (mb != null && mb.awake && mb.enabled) Call(mb, active ? "OnEnable" : "OnDisable");
					}
				if (!active) routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
			}
			finally { depth--; }
		}

		internal static IEnumerable<Transform> Hierarchy(Transform t)
		{
			yield return t;
			foreach (Transform c in t.children.ToArray())
				foreach (Transform d in Hierarchy(c)) yield return d;
		}

		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static MethodInfo Method(Type type, string name, int args)
		{
			string key = type.FullName + "." + name + "/" + args;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
			return methods[key] = m;
		}

		// Calls a script's message by name; an IEnumerator result runs as a coroutine. As in Unity,
		// an exception in a script is logged and the frame goes on.
		internal static void Call(MonoBehaviour mb, string name, object[] args = null, bool optionalArg = false)
		{
			args = args ?? new object[0];
			MethodInfo m = Method(mb.GetType(), name, args.Length);
			if (m == null && optionalArg) { m = Method(mb.GetType(), name, 0); args = new object[0]; }
			if (m == null) return;
			depth++;
			try
			{
				IEnumerator e = m.Invoke(mb, args) as IEnumerator;
				if (e != null) StartCoroutine(mb, e);
			}
			catch (TargetInvocationException ex) { Host.Log(ex.InnerException); }
			finally { depth--; }
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = owner, routine = routine };
			routines.Add(co);
			Step(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			if (co.done) return;
			if (!co.owner || !co.owner.gameObject.activeInHierarchy) { Finish(co); return; }
			depth++;
			try
			{
				if (!co.routine.MoveNext()) { Finish(co); return; }
				object y = co.routine.Current;
				WaitForSeconds w = y as WaitForSeconds;
				co.wait = w != null ? (object)(time + w.seconds) : y;
				co.frame = frame;
			}
			catch (Exception ex) { Host.Log(ex); Finish(co); }
			finally { depth--; }
		}

		static void Finish(Coroutine co) { co.done = true; routines.Remove(co); }

		// Resumes the coroutines waiting for this point of the frame.
		static void Resume(Func<object, bool> ready)
		{
			foreach (Coroutine co in routines.ToArray())
				if (ready(co.wait) && (co.frame < frame || co.wait is YieldInstruction || co.wait is double)) Step(co);
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour mb in scripts.ToArray())
				if (Live(mb) && mb.enabled && mb.started) Call(mb, message);
		}

		internal static void Frame(float dt)
		{
			frame++;
			WakePending();
			depth++;
			foreach (Action answer in later.ToArray())
			{
				later.Remove(answer);
				try { answer(); } catch (Exception ex) { Host.Log(ex); }
			}
			depth--;
			realtime += dt;
			time += dt * timeScale;
			deltaTime = dt * timeScale;
			foreach (MonoBehaviour mb in scripts.ToArray())
				if (Live(mb) && mb.enabled && !mb.started) { mb.started = true; Call(mb, "Start"); }
			Input.Click();
			double now = time;
			while (timeScale > 0 && fixedTime + Time.fixedDeltaTime <= now + 1e-6)
			{
				fixedTime += Time.fixedDeltaTime;
				time = fixedTime;
				deltaTime = Time.fixedDeltaTime;
				Each("FixedUpdate");
				Physics.Step();
				Resume(w => w is WaitForFixedUpdate);
			}
			time = now;
			deltaTime = dt * timeScale;
			Each("Update");
			Resume(w => (w is double && (double)w <= time + 1e-6) || (w is Coroutine && ((Coroutine)w).done)
				|| !(w is YieldInstruction || w is double));
			foreach (Animation a in Components<Animation>()) a.Advance(deltaTime);
			Destroys();
			GUI.Begin();
			Each("OnGUI");
			GUI.End();
			Resume(w => w is WaitForEndOfFrame);
			EndOfFrame();
			Input.NextFrame();
		}

		internal static IEnumerable<T> Components<T>() where T : Component
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.asset && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is T && !c.destroyed) yield return (T)c;
		}

		// As in Unity, after the Update loop and before drawing, and again at the end of the frame.
		static void Destroys()
		{
			foreach (var d in destroyAt.ToArray())
				if (d.Value <= time + 1e-6) { destroyAt.Remove(d); DestroyNow(d.Key); }
		}

		static void EndOfFrame()
		{
			Destroys();
			if (levelToLoad != null) { object level = levelToLoad; levelToLoad = null; Load(level); }
		}

		internal static void DestroyNow(Object obj)
		{
			if (!obj) return;
			GameObject go = obj as GameObject;
			if (go == null) { Remove((Component)obj); return; }
			foreach (Transform t in Hierarchy(go.transform).Reverse().ToArray())
			{
				foreach (Component c in t.gameObject.components.ToArray()) Remove(c);
				t.gameObject.destroyed = true;
				objects.Remove(t.gameObject);
			}
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
		}

		static void Remove(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && mb.awake && mb.enabled && Live(mb)) Call(mb, "OnDisable");
			if (mb != null && mb.awake) Call(mb, "OnDestroy");
			c.destroyed = true;
			c.gameObject.components.Remove(c);
			pending.Remove(c);
			if (mb != null) { scripts.Remove(mb); routines.RemoveAll(r => r.owner == mb); }
		}

		internal static void Load(object level)
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.keep && !go.asset) DestroyNow(go);
			// A level name that is not in LevelNames loads as index 0 under that name here, unlike
			// Unity, which loads nothing for a level missing from the build settings.
			int index = level is int ? (int)level : Host.LevelNames.FirstOrDefault(p => p.Value == (string)level).Key;
			string name = level as string ?? (Host.LevelNames.ContainsKey(index) ? Host.LevelNames[index] : index.ToString());
			Application.loadedLevel = index;
			Application.loadedLevelName = name;
			Console.WriteLine("LoadLevel " + index + " (" + name + ")");
			// No OnLevelWasLoaded message is sent to the scripts that survive the load, unlike
			// Unity, which sends it after each level load.
			if (loader != null) loader(index, name);
		}

		// Instantiate: clones the hierarchy with its components and their fields; references into the
		// cloned hierarchy point at the clone.
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(src.transform, null, map).gameObject;
			copy.name = src.name + "(Clone)";
			if (position.HasValue) { copy.transform.position = position.Value; copy.transform.rotation = rotation.Value; }
			foreach (var pair in map)
				if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
			foreach (Transform t in Hierarchy(copy.transform))
				foreach (Component c in t.gameObject.components.ToArray())
					if (!(c is Transform)) Added(c);
			return map[original];
		}

		static Transform CloneTree(Transform t, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject src = t.gameObject;
			GameObject go = new GameObject(src.name) { tag = src.tag, activeSelf = src.activeSelf };
			map[src] = go;
			map[t] = go.transform;
			go.transform.parent = parent;
			go.transform.localPosition = t.localPosition;
			go.transform.localRotation = t.localRotation;
			go.transform.localScale = t.localScale;
			foreach (Component c in src.components)
				if (!(c is Transform) && !c.destroyed)
				{
					Component cc = (Component)Activator.CreateInstance(c.GetType());
					cc.gameObject = go;
					go.components.Add(cc);
					map[c] = cc;
				}
			foreach (Transform child in t.children) CloneTree(child, go.transform, map);
			return go.transform;
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			bool script = from is MonoBehaviour;
			if (from is Behaviour) ((Behaviour)to).enabled = ((Behaviour)from).enabled;
			for (Type t = from.GetType(); t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Transform); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (script && !Serialized(f)) continue;
					// Lists and objects of plain classes are shared between the original and the
					// clone here, unlike Unity's Instantiate, which gives the clone its own copies
					// of serialized fields.
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
		}

		// The fields of a script that Unity's serializer keeps.
		internal static bool Serialized(FieldInfo f)
		{
			// Only the field's visibility and attributes are checked here, not its type, unlike
			// Unity's serializer, which also skips fields of types it cannot serialize, such as
			// dictionaries, so Clone copies such fields too.
			return (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsDefined(typeof(NonSerializedAttribute), false);
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			Object o = v as Object;
			if (o != null && map.ContainsKey(o)) return map[o];
			Material m = v as Material;
			if (m != null) return m.Copy();
			Array a = v as Array;
			if (a != null && a.GetType().GetElementType().IsSubclassOf(typeof(Object)))
			{
				Array b = (Array)a.Clone();
				for (int i = 0; i < b.Length; i++) b.SetValue(Remap(b.GetValue(i), map), i);
				return b;
			}
			return v;
		}
	}

	// The host's side: lays out scenes, starts levels, runs frames on simulated time, clicks, touches
	// and keys. For example/ and tests/ only.
	public static class Host
	{
		public const float FrameTime = 0.02f;
		public static Dictionary<int, string> LevelNames = new Dictionary<int, string>();
		public static List<Exception> Errors = new List<Exception>();

		public static void SetSceneLoader(Action<int, string> loader) { World.loader = loader; }

		// Loads the level now, as the player does at its start.
		public static void StartLevel(int level) { World.Load(level); }

		public static void Frame() { World.Frame(FrameTime); }
		public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }
		public static void Run(float seconds) { Frames((int)Math.Round(seconds / FrameTime)); }

		// A click at a point in GUI coordinates (origin top left) for the next frame.
		public static void Click(float x, float y) { Input.click = new Vector2(x, y); }
		// Touches for the next frame only (positions in screen coordinates, origin bottom left).
		public static void Touch(params Touch[] touches) { Input.next = touches; }
		public static Touch TouchAt(float x, float y, TouchPhase phase, int fingerId = 0)
		{
			return new Touch { position = new Vector2(x, y), phase = phase, fingerId = fingerId };
		}
		// The keys held down from the next frame on.
		public static void Keys(params KeyCode[] keys) { Input.held = new HashSet<KeyCode>(keys); }

		// The device the game runs on (a desktop player unless the host says otherwise).
		public static void Platform(RuntimePlatform platform) { Application.device = platform; }

		// Keeps a prefab out of the running world, for Resources.Load and Instantiate.
		public static GameObject Prefab(string name, GameObject go)
		{
			foreach (Transform t in World.Hierarchy(go.transform)) { t.gameObject.asset = true; World.objects.Remove(t.gameObject); }
			World.prefabs[name] = go;
			return go;
		}

		public static void Reset()
		{
			World.Reset();
			PlayerPrefs.DeleteAll();
			Input.Reset();
			GUI.Reset();
			Random.seed = 0;
			Screen.width = 1024; Screen.height = 768;
			AudioListener.pause = false; AudioListener.volume = 1;
			Application.Reset();
			Physics.Reset();
			LevelNames.Clear();
			Errors.Clear();
		}

		internal static void Log(Exception ex)
		{
			Errors.Add(ex);
			Console.WriteLine("Exception: " + ex.GetType().Name + ": " + ex.Message + "\n" + ex.StackTrace);
		}
	}
}
