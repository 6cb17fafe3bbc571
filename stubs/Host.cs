// Stand-in for the Unity player loop. Host is the host's part that the example and the tests play
// the engine through: build objects, step frames, press keys, load scenes, reset the world.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>Exceptions thrown by scripts; like the engine, the host logs them and goes on.</summary>
		public static readonly List<Exception> Errors = new List<Exception>();
		/// <summary>Set by Application.Quit, after it saves PlayerPrefs; the process goes on.</summary>
		public static bool QuitRequested;
		/// <summary>Scene names by build index.</summary>
		public static string[] BuildScenes = new string[0];
		/// <summary>Builds the objects of a scene that has just been loaded (there are no scene files).</summary>
		public static Action<string> OnLoadScene;

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<Object, float> doomed = new Dictionary<Object, float>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static readonly HashSet<string> clicks = new HashSet<string>();
		static float fixedTime;
		static Collider hover;
		internal static int frame;
		internal static bool inGUI;

		internal class Pending { public MonoBehaviour owner; public string method; public float at, rate; }

		/// <summary>Clears the world: objects, timers, time, input, scene state and unsaved PlayerPrefs, as a new start would.</summary>
		public static void Reset()
		{
			foreach (var g in objects) { g.dead = true; foreach (var c in g.components) c.dead = true; }
			objects.Clear(); doomed.Clear(); routines.Clear(); invokes.Clear(); clicks.Clear(); Errors.Clear();
			hover = null;
			Time.time = fixedTime = frame = 0;
			Time.timeScale = 1;
			Time.fixedDeltaTime = 0.02f;
			Input.Clear();
			Physics.contacts.Clear();
			SceneManager.Clear();
			QuitRequested = false;
			PlayerPrefs.store = null;
			OnLoadScene = null;
			BuildScenes = new string[0];
		}

		/// <summary>Makes a GameObject a prefab asset: out of the scene, never updated, ready to Instantiate.</summary>
		public static GameObject Prefab(GameObject g)
		{
			foreach (var t in g.GetComponentsInChildren<Transform>(true)) { t.gameObject.asset = true; objects.Remove(t.gameObject); }
			g.activeSelf = true;
			return g;
		}

		public static void Press(KeyCode key) => Input.Set(Input.keys, key, true);
		public static void Release(KeyCode key) => Input.Set(Input.keys, key, false);
		public static void Press(string button) => Input.Set(Input.buttons, button, true);
		public static void Release(string button) => Input.Set(Input.buttons, button, false);
		public static void Axis(string name, float value) => Input.axes[name] = value;
		public static Vector3 MousePosition { set => Input.mouse = value; }
		/// <summary>The GUI button with this label is clicked in the next OnGUI pass.</summary>
		public static void Click(string label) => clicks.Add(label);
		internal static bool Clicked(string label) => inGUI && clicks.Contains(label);

		public static void Frames(int n, float dt = 0.02f) { for (int i = 0; i < n; i++) Step(dt); }
		public static void Seconds(float s, float dt = 0.02f) => Frames((int)Math.Ceiling(s / dt - 1e-4), dt);

		/// <summary>One frame of dt unscaled seconds.</summary>
		public static void Step(float dt = 0.02f)
		{
			frame++;
			Time.delta = dt * Time.timeScale;
			Time.time += Time.delta;
			StartAll();
			fixedTime += Time.delta;
			while (fixedTime >= Time.fixedDeltaTime - 1e-5f)
			{
				fixedTime -= Time.fixedDeltaTime;
				Time.inFixed = true;
				Each("FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
				Resume(w => w is WaitForFixedUpdate);
				Time.inFixed = false;
			}
			StartAll();
			Mouse();
			Each("Update");
			foreach (var g in Scene())
				if (g.activeInHierarchy)
					foreach (var c in g.components.ToList()) if (!(c is Behaviour b) || b.on) c.Tick();
			foreach (var p in invokes.ToList())
			{
				if (p.at > Time.time || !invokes.Contains(p)) continue;
				if (p.rate > 0) p.at += p.rate; else invokes.Remove(p);
				if (!p.owner.dead) Message(p.owner, p.method);
				else invokes.Remove(p);
			}
			Resume(w => !(w is WaitForEndOfFrame || w is WaitForFixedUpdate));
			Each("LateUpdate");
			inGUI = true;
			Each("OnGUI");
			inGUI = false;
			clicks.Clear();
			Resume(w => w is WaitForEndOfFrame);
			for (List<Object> due; (due = doomed.Where(d => d.Value <= Time.time).Select(d => d.Key).ToList()).Count > 0;)
				foreach (var o in due) { doomed.Remove(o); Kill(o); }
			SceneManager.EndOfFrame();
			Input.EndOfFrame();
		}

		/// <summary>The collider under the mouse gets OnMouseEnter/Exit when it changes and OnMouseDown on a left click.</summary>
		static void Mouse()
		{
			RaycastHit hit = default;
			if (Camera.main) Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit);
			if (hit.collider != hover)
			{
				if (hover) hover.gameObject.SendMessage("OnMouseExit");
				hover = hit.collider;
				if (hover) hover.gameObject.SendMessage("OnMouseEnter");
			}
			if (hover && Input.GetMouseButtonDown(0)) hover.gameObject.SendMessage("OnMouseDown");
		}

		internal static GameObject[] Scene() => objects.ToArray();
		internal static void Register(GameObject g) { if (!objects.Contains(g)) objects.Add(g); }

		static List<MonoBehaviour> Live() => Scene().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

		/// <summary>Start runs once before the first Update, but not on what was destroyed before it.</summary>
		static void StartAll()
		{
			for (List<MonoBehaviour> list; (list = Live().Where(b => !b.started && b.on && !Doomed(b)).ToList()).Count > 0;)
				foreach (var b in list)
					if (!b.started && b.isActiveAndEnabled && !b.dead) { b.started = true; Message(b, "Start"); }
		}

		static bool Doomed(Component c)
		{
			for (var t = c.transform; t != null; t = t.parent)
				if (doomed.TryGetValue(t.gameObject, out var at) && at <= Time.time) return true;
			return doomed.TryGetValue(c, out var due) && due <= Time.time;
		}

		static void Each(string message)
		{
			foreach (var b in Live())
				if (b.started && b.isActiveAndEnabled && !b.dead) Message(b, message);
		}

		internal static void Doom(Object o, float at)
		{
			if (!doomed.TryGetValue(o, out var t) || at < t) doomed[o] = at;
		}

		internal static void Kill(Object o)
		{
			if (o.dead) return;
			if (o is GameObject g)
			{
				var all = g.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject).ToList();
				foreach (var x in all)
					foreach (var b in x.components.OfType<MonoBehaviour>().ToList())
						if (b.awake && b.isActiveAndEnabled) Call(b, "OnDisable");
				foreach (var x in all)
					foreach (var c in x.components.ToList()) Kill(c);
				g.transform.SetParent(null, false);
				foreach (var x in all) { x.dead = true; objects.Remove(x); }
				return;
			}
			if (o is MonoBehaviour m && m.awake)
			{
				if (m.isActiveAndEnabled && !m.gameObject.dead && m.gameObject.components.Contains(m)) Call(m, "OnDisable");
				Call(m, "OnDestroy");
				StopRoutines(m, null);
				invokes.RemoveAll(p => p.owner == m);
			}
			(o as Component)?.gameObject.components.Remove((Component)o);
			o.dead = true;
		}

		/// <summary>Destroys every scene object not kept with DontDestroyOnLoad.</summary>
		internal static void Unload()
		{
			foreach (var g in Scene()) if (g.transform.parent == null && !g.kept) Kill(g);
		}

		static MethodInfo Find(Type t, string name)
		{
			if (methods.TryGetValue((t, name), out var m)) return m;
			for (var x = t; m == null && x != null; x = x.BaseType)
				m = x.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(i => i.Name == name && i.GetParameters().Length <= 1);
			return methods[(t, name)] = m;
		}

		/// <summary>Calls a message by name, public or private, with or without its parameter.</summary>
		internal static object Call(MonoBehaviour b, string name, object arg = null)
		{
			var m = Find(b.GetType(), name);
			if (m == null) return null;
			try { return m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Fail(e.InnerException); return null; }
		}

		/// <summary>A message whose method is a coroutine starts it, as the engine does.</summary>
		internal static void Message(MonoBehaviour b, string name, object arg = null)
		{
			if (Call(b, name, arg) is IEnumerator e) b.StartCoroutine(e);
		}

		static void Fail(Exception e)
		{
			Errors.Add(e);
			Debug.LogError(e);
		}

		internal static Coroutine Run(Coroutine c, IEnumerator routine)
		{
			if (routine == null) return c;
			c.stack.Push(routine);
			routines.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			while (c.stack.Count > 0)
			{
				var top = c.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Fail(e); more = false; c.stack.Clear(); }
				if (!more) { if (c.stack.Count > 0) c.stack.Pop(); continue; }
				if (top.Current is IEnumerator inner) { c.stack.Push(inner); continue; }
				c.wait = top.Current;
				c.frame = frame;
				if (c.wait is WaitForSeconds w) c.until = Time.time + w.seconds;
				return;
			}
			c.done = true;
			routines.Remove(c);
		}

		static void Resume(Func<object, bool> kind)
		{
			foreach (var c in routines.ToList())
			{
				if (c.done || !kind(c.wait) || !routines.Contains(c)) continue;
				if (c.owner.dead || !c.owner.gameObject.activeInHierarchy) { StopRoutines(c.owner, null); continue; }
				bool ready = c.wait is WaitForEndOfFrame || c.wait is WaitForFixedUpdate || c.frame < frame
					&& (c.wait is WaitForSeconds ? Time.time >= c.until - 1e-5f : !(c.wait is Coroutine other) || other.done);
				if (ready) Advance(c);
			}
		}

		internal static void StopRoutines(MonoBehaviour owner, string method)
		{
			foreach (var c in routines.Where(c => c.owner == owner && (method == null || c.method == method)).ToList())
			{
				c.done = true;
				routines.Remove(c);
			}
		}
	}
}
