using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds test scenes on the stand-in host. Objects are made inactive, given their components and
/// wired as a scene would hold them, then Play wakes them all and steps frames.
/// </summary>
static class Scene
{
	static readonly List<GameObject> built = new List<GameObject>();

	static Scene() => Environment.SetEnvironmentVariable("PLAYERPREFS_DIR", Path.Combine(AppContext.BaseDirectory, "prefs"));

	/// <summary>An empty world and empty saved data.</summary>
	public static void Fresh()
	{
		Host.Reset();
		PlayerPrefs.DeleteAll();
		built.Clear();
	}

	public static GameObject Obj(string name, Vector3 position = default, Transform parent = null, string tag = "Untagged", int layer = 0)
	{
		var g = new GameObject(name) { tag = tag, layer = layer };
		g.SetActive(false);
		g.transform.SetParent(parent, false);
		g.transform.localPosition = position;
		built.Add(g);
		return g;
	}

	/// <summary>An asset to Instantiate: out of the scene.</summary>
	public static GameObject Prefab(string name, params Type[] components)
	{
		var g = new GameObject(name);
		g.SetActive(false);
		foreach (var t in components) g.AddComponent(t);
		return Host.Prefab(g);
	}

	public static T Add<T>(this GameObject g, Action<T> wire = null) where T : Component
	{
		var c = g.AddComponent<T>();
		wire?.Invoke(c);
		return c;
	}

	/// <summary>Sets a private serialized field, as the inspector does.</summary>
	public static void Set(this object o, string field, object value) =>
		o.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).SetValue(o, value);

	/// <summary>The player looks at the object from two metres in front of it (-z), the mouse in the middle of the screen.</summary>
	public static void Look(GameObject target)
	{
		var eye = Camera.main ? Camera.main.transform : new GameObject("Eye") { tag = "MainCamera" }.AddComponent<Camera>().transform;
		eye.position = target.transform.position - Vector3.forward * 2;
		eye.LookAt(target.transform.position);
		Host.MousePosition = new Vector3(Screen.width / 2, Screen.height / 2);
	}

	/// <summary>Looks at the object and clicks the left mouse button for one frame of dt.</summary>
	public static void Click(GameObject target, float dt = 0.02f)
	{
		Look(target);
		Host.Press(KeyCode.Mouse0);
		Host.Step(dt);
		Host.Release(KeyCode.Mouse0);
	}

	/// <summary>Wakes every object made since the last Play, in order, then steps frames.</summary>
	public static void Play(int frames = 1)
	{
		foreach (var g in built) g.SetActive(true);
		built.Clear();
		Host.Frames(frames);
	}
}
