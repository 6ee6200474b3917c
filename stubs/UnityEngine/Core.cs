// Stand-in for the Unity engine's object model (the engine is not rebuilt): objects, components,
// behaviours with their messages, coroutines and the frame loop that a host or a test runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Destroy removes only a component, at once, and sends no OnDisable or OnDestroy; Unity waits
	/// until the end of the frame, sends those messages, and also destroys a GameObject passed to
	/// it, which this stub ignores.
	/// </summary>
	public class Object
	{
		public string name;

		public static void Destroy(Object obj)
		{
			Component c = obj as Component;
			if (c == null)
				return;
			c.gameObject.components.Remove(c);
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null)
			{
				b.StopAllCoroutines();
				Engine.behaviours.Remove(b);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// Setting this field sends neither OnEnable nor OnDisable, unlike Unity's enabled
		/// property.
		/// </summary>
		public bool enabled = true;
	}

	public class HideInInspector : Attribute { }

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Routine r = new Engine.Routine { owner = this, body = routine };
			Engine.routines.Add(r);
			r.Step();
		}

		public void StopCoroutine(IEnumerator routine) { Engine.routines.RemoveAll(r => r.body == routine); }

		public void StopAllCoroutines() { Engine.routines.RemoveAll(r => r.owner == this); }

		// Calls a message such as Awake or Update by name, as Unity does, when the script has it.
		internal void Send(string message)
		{
			MethodInfo m = Engine.FindMessage(GetType(), message);
			if (m != null)
				m.Invoke(this, null);
		}

		internal void Activate()
		{
			if (!awoken)
			{
				awoken = true;
				Send("Awake");
			}
			if (enabled && gameObject.activeInHierarchy)
				Send("OnEnable");
		}

		internal void Deactivate()
		{
			if (enabled)
				Send("OnDisable");
			StopAllCoroutines();
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;
		public bool activeSelf { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Inactive objects are found too, unlike Unity, whose Find returns only active ones.
		/// </summary>
		public static GameObject Find(string name) { return Engine.objects.Find(o => o.name == name); }

		public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null)
			{
				Engine.behaviours.Add(b);
				if (activeInHierarchy)
					b.Activate();
			}
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)components.Find(c => c is T); }

		public Component[] GetComponents() { return components.ToArray(); }

		public void SetActive(bool value)
		{
			if (activeSelf == value)
				return;
			activeSelf = value;
			if (transform.parent == null || transform.parent.gameObject.activeInHierarchy)
				HierarchyChanged(value);
		}

		// OnEnable or OnDisable for this object's behaviours and its active children, stopping
		// where a message has already turned the object the other way.
		void HierarchyChanged(bool active)
		{
			foreach (Component c in components.ToArray())
			{
				if (activeInHierarchy != active)
					return;
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null)
					continue;
				if (active)
					b.Activate();
				else
					b.Deactivate();
			}
			foreach (Transform child in transform.children.ToArray())
				if (child.gameObject.activeSelf && activeInHierarchy == active)
					child.gameObject.HierarchyChanged(active);
		}
	}

	public class Transform : Component
	{
		Transform parentTrans;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		/// <summary>
		/// These are fixed axes that no turn changes, unlike Unity, where up and right follow the
		/// rotation.
		/// </summary>
		public Vector3 up = new Vector3(0, 1, 0);
		public Vector3 right = new Vector3(1, 0, 0);

		public Transform parent
		{
			get { return parentTrans; }
			set
			{
				if (parentTrans != null)
					parentTrans.children.Remove(this);
				parentTrans = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public Vector3 position
		{
			// The parent's scale and rotation are ignored here, unlike Unity.
			get { return parentTrans == null ? localPosition : parentTrans.position + localPosition; }
			set { localPosition = parentTrans == null ? value : value - parentTrans.position; }
		}
	}

	/// <summary>The frame loop that Unity runs; a host or a test calls RunFrame.</summary>
	public static class Engine
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wait;
			public int frame = -1;

			public void Step()
			{
				frame = Time.frameCount;
				if (!body.MoveNext())
				{
					routines.Remove(this);
					return;
				}
				WaitForSeconds w = body.Current as WaitForSeconds;
				wait = w == null ? 0 : w.seconds;
			}
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();

		internal static MethodInfo FindMessage(Type type, string message)
		{
			string key = type.FullName + "." + message;
			MethodInfo m;
			if (!messages.TryGetValue(key, out m))
			{
				for (Type t = type; m == null && t != null; t = t.BaseType)
					m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				messages[key] = m;
			}
			return m;
		}

		/// <summary>Every object made so far, in the order it was made.</summary>
		public static GameObject[] AllObjects() { return objects.ToArray(); }

		/// <summary>Drops every object, behaviour and coroutine, as a scene load does.</summary>
		public static void Clear()
		{
			objects.Clear();
			behaviours.Clear();
			routines.Clear();
		}

		static bool Running(MonoBehaviour b) { return b.enabled && b.gameObject.activeInHierarchy; }

		/// <summary>One frame of the given unscaled length: Start, Update, coroutines, LateUpdate.</summary>
		public static void RunFrame(float seconds)
		{
			Time.Advance(seconds);
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (!b.started && b.awoken && Running(b))
				{
					b.started = true;
					b.Send("Start");
				}
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.started && Running(b))
					b.Send("Update");
			foreach (Routine r in routines.ToArray())
			{
				if (!routines.Contains(r) || r.frame == Time.frameCount)
					continue;
				r.wait -= Time.deltaTime;
				if (r.wait <= 0.0001f)
					r.Step();
			}
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.started && Running(b))
					b.Send("LateUpdate");
		}
	}
}
