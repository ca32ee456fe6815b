// Shared by the tests: one engine world, reset before each test; xunit's parallel runs are off.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class World : IDisposable
{
	// The scripts' and outside stand-ins' static fields as the process began: each test starts from them.
	static readonly Dictionary<FieldInfo, object> statics = new[] { typeof(main).Assembly, typeof(EasySocial).Assembly }
		.SelectMany(a => a.GetTypes()).Where(t => t.Namespace == null)
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));

	protected World()
	{
		Host.Reset();
		foreach (var s in statics) s.Key.SetValue(null, s.Value);
		EasyStoreKit.Reset();
		GameKitJNABinding.Scores.Clear();
	}

	public void Dispose() { Assert.Empty(Host.Errors); }

	protected static GameObject Make(string name, string tag = null, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		if (tag != null) go.tag = tag;
		if (parent != null) go.transform.parent = parent;
		return go;
	}

	protected static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

	// The shop's message text with its StoreMessage, the main camera and a class_button 10 units before it.
	protected static class_button MessageAndButton(out TextMesh message)
	{
		message = Add<TextMesh>(Make("Message"));
		Add<StoreMessage>(message.gameObject);
		Add<Camera>(Make("Camera", "MainCamera"));
		GameObject b = Make("Button");
		b.transform.position = new Vector3(0, 0, 10);
		return Add<class_button>(b);
	}

	// Clicks where the main camera shows a world point, as a player would, and runs that frame.
	protected static void Tap(Vector3 world)
	{
		Vector3 p = GameObject.FindWithTag("MainCamera").camera.WorldToScreenPoint(world);
		Host.Click(p.x, Screen.height - p.y);
		Host.Frame();
	}

	// Clicks the middle of a GUI rect and runs the frame that answers it.
	protected static void Click(Rect r)
	{
		Host.Click(r.x + r.width / 2, r.y + r.height / 2);
		Host.Frame();
	}
}
