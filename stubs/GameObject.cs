// Stand-in for Unity's GameObject, Component, Behaviour and MonoBehaviour: component lookups that
// return subclasses, activation with Awake/OnEnable/OnDisable, messages found by name, coroutines and
// Invoke (run by Host each frame).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept, asset;
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; internal set; } = true;
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool register)
		{
			this.name = name;
			transform = (Transform)Attach(new Transform());
			if (register) Host.Register(this);
		}

		public bool activeInHierarchy => activeSelf && !asset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			var live = GetComponentsInChildren<MonoBehaviour>();
			activeSelf = value;
			if (value) Activate();
			else
				foreach (var b in live)
				{
					if (b.on && b.awake) Host.Call(b, "OnDisable");
					Host.StopRoutines(b, null);
				}
		}

		internal void Activate()
		{
			foreach (var t in GetComponentsInChildren<Transform>())
				foreach (var c in t.gameObject.components.ToList())
					if (c.gameObject.activeInHierarchy) c.Awaken();
		}

		internal Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null) AddComponent(r.type);
			var c = Attach((Component)Activator.CreateInstance(type, true));
			if (activeInHierarchy) c.Awaken();
			return c;
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c));
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var list = new List<T>();
			Collect(transform, list, includeInactive);
			return list.ToArray();
		}
		static void Collect<T>(Transform t, List<T> list, bool inactive)
		{
			if (!inactive && !t.gameObject.activeInHierarchy && !t.gameObject.asset) return;
			list.AddRange(t.gameObject.components.OfType<T>());
			foreach (Transform c in t) Collect(c, list, inactive);
		}
		public T GetComponentInParent<T>()
		{
			for (var t = transform; t != null; t = t.parent)
				if (t.GetComponent<T>() is T c && c != null) return c;
			return default;
		}

		/// <summary>
		/// A message that no component answers does nothing in this stub. Unity's SendMessage, by
		/// default, logs an error when no receiver is found.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var b in components.OfType<MonoBehaviour>().ToList()) Host.Message(b, methodName, value);
		}

		/// <summary>
		/// The name must match exactly. Unlike Unity, this stub does not read a name containing '/'
		/// as a path through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) => Host.Scene().FirstOrDefault(g => g.activeInHierarchy && g.name == name);
		/// <summary>
		/// A tag that no object carries gives null in this stub. Unity throws when the tag is not
		/// defined in its tag list.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => Host.Scene().FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
		public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Host.Scene().Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponents<T>() => gameObject.GetComponents<T>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
		public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
		public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
		internal virtual void Awaken() { }
		internal virtual void Tick() { }
	}

	public class Behaviour : Component
	{
		internal bool on = true;
		public bool enabled
		{
			get => on;
			set
			{
				if (on == value) return;
				on = value;
				if (this is MonoBehaviour b && b.awake && gameObject.activeInHierarchy) Host.Call(b, value ? "OnEnable" : "OnDisable");
				else if (value && !(this is MonoBehaviour) && gameObject.activeInHierarchy) Awaken();
			}
		}
		public bool isActiveAndEnabled => on && gameObject.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;

		internal override void Awaken()
		{
			if (!awake) { awake = true; Host.Call(this, "Awake"); }
			if (on && gameObject.activeInHierarchy) Host.Call(this, "OnEnable");
		}

		public static void print(object message) => Debug.Log(message);

		public Coroutine StartCoroutine(IEnumerator routine) => Host.Run(new Coroutine { owner = this }, routine);
		public Coroutine StartCoroutine(string methodName) => Host.Run(new Coroutine { owner = this, method = methodName }, (IEnumerator)Host.Call(this, methodName));
		public void StopCoroutine(string methodName) => Host.StopRoutines(this, methodName);
		public void StopAllCoroutines() => Host.StopRoutines(this, null);

		public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);
		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			Host.invokes.Add(new Host.Pending { owner = this, method = methodName, at = Time.time + time, rate = repeatRate });
	}

	public class YieldInstruction { }
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string method;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal float until;
		internal int frame;
		internal bool done;
	}
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }
}
