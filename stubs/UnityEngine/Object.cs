// A plain stand-in for the Unity engine, not Unity: the world of GameObjects and components, and the frame step that calls the scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string ownName;
		public virtual string name { get => ownName; set => ownName = value; }
		public override string ToString() => name;

		// A new object "NAME(Clone)" at the position, with copies of the original's components, returned as the original's type.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Copies only this object's own components and no children; Unity's Instantiate clones
			// the whole hierarchy.
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.transform.localScale = source.transform.localScale;
			copy.transform.position = position;
			foreach (Component c in source.components.Where(c => !(c is Transform)))
				copy.components.Add(c.CopyTo(copy));
			return original is GameObject ? copy : copy.GetComponent(original.GetType());
		}

		/// <summary>
		/// Does nothing in this stub; Unity keeps the object through a scene load.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { }
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		public GameObject gameObject => this;
		internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public void SetActive(bool value) => activeSelf = value;
		public static GameObject Find(string name) => all.Find(g => g.name == name && g.activeInHierarchy);
		public Component[] GetComponents(Type type) => components.Where(type.IsInstanceOfType).ToArray();
		public Component GetComponent(Type type) => GetComponents(type).FirstOrDefault();
		public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		// Calls the method of that name on each script of this object that has one.
		public void SendMessage(string methodName, object value)
		{
			// Only public methods are found, and a missing receiver is ignored; Unity also calls
			// non-public methods and by default logs an error when none receives it.
			foreach (Component c in components.ToArray())
				c.GetType().GetMethod(methodName)?.Invoke(c, new[] { value });
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		internal virtual Component CopyTo(GameObject owner)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		public GUITexture guiTexture => gameObject.GetComponent(typeof(GUITexture)) as GUITexture;
		public Rigidbody rigidbody => gameObject.GetComponent(typeof(Rigidbody)) as Rigidbody;
		public AudioSource audio => gameObject.GetComponent(typeof(AudioSource)) as AudioSource;
		public Collider collider => gameObject.GetComponent(typeof(Collider)) as Collider;
		public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);

		internal override Component CopyTo(GameObject owner)
		{
			MonoBehaviour c = (MonoBehaviour)base.CopyTo(owner);
			c.started = false;
			return c;
		}
	}

	public class Transform : Component
	{
		/// <summary>
		/// Stored in world space as is, so moving a parent leaves its children in place, unlike
		/// Unity.
		/// </summary>
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 forward = new Vector3(0, 0, 1);
		public Transform parent;
		public Vector3 localPosition => parent == null ? position : position - parent.position;
		public void LookAt(Transform target) => forward = (target.position - position).normalized;
	}

	// What the host drives: the frame step and the reset of the world, Input, Time and Application.
	public static class Engine
	{
		class Routine { public IEnumerator body; public float at; public int frame; }
		static List<Routine> routines = new List<Routine>();
		static int frame;

		// Runs a coroutine to its next yield, and keeps it until the yield's wait is over.
		internal static void Resume(IEnumerator body)
		{
			if (body.MoveNext())
				routines.Add(new Routine { body = body, at = Time.time + ((body.Current as WaitForSeconds)?.seconds ?? 0), frame = frame });
		}

		/// <summary>
		/// Never calls Awake, and runs FixedUpdate once per step rather than per fixed time step as
		/// Unity does.
		/// </summary>
		public static void Step(float seconds)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour s in Scripts().Where(s => !s.started))
			{
				s.started = true;
				Call(s, "Start");
			}
			if (Time.timeScale > 0)
				Call("FixedUpdate");
			Call("Update");
			foreach (Routine r in routines.ToArray().Where(r => r.frame < frame && Time.time >= r.at))
			{
				routines.Remove(r);
				Resume(r.body);
			}
			Call("LateUpdate");
			Input.EndFrame();
		}

		public static void Reset()
		{
			GameObject.all.Clear();
			routines.Clear();
			frame = 0;
			Time.timeScale = 1;
			Time.time = Time.deltaTime = 0;
			Application.platform = RuntimePlatform.WindowsPlayer;
			Application.loadedLevelName = "";
			Input.Reset();
		}

		static MonoBehaviour[] Scripts() => GameObject.all.ToArray().Where(g => g.activeInHierarchy)
			.SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(s => s.enabled).ToArray();

		static void Call(string method)
		{
			foreach (MonoBehaviour s in Scripts().Where(s => s.started))
				Call(s, method);
		}

		static void Call(MonoBehaviour script, string method) => script.GetType()
			.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)
			?.Invoke(script, null);
	}
}
