// Plain stand-in for the Unity engine (not Unity's code): objects, components, behaviours and
// transforms, with only the members the game's scripts call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static void Destroy(GameObject obj, float t = 0f)
		{
			if (t > 0)
			{
				Engine.Later(obj, t);
			}
			else
			{
				// Without a delay, the object and its children leave the world at once; Unity
				// destroys them only at the end of the current frame.
				Engine.Destroy(obj);
			}
		}

		public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;

		public static T FindObjectOfType<T>() where T : Component =>
			Engine.Live.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault();

		public static GameObject Instantiate(GameObject original) => Instantiate(original, original.transform.position, original.transform.rotation);

		/// <summary>Copies the object, its children and their components into a new active object.</summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var copy = original.Copy(null);
			copy.name = original.name + "(Clone)";
			// The copy is always made active. Unity's copy keeps the original's active state, so
			// an inactive template gives an inactive clone.
			copy.SetActive(true);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed, kept;
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.Live.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		internal bool Kept => kept || transform.parent != null && transform.parent.gameObject.Kept;
		internal bool IsBelow(GameObject other) => transform.parent != null && (transform.parent.gameObject == other || transform.parent.gameObject.IsBelow(other));

		public void SetActive(bool value) => active = value;

		public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			// No Awake runs here, so the script waits for the next frame's Awake pass; Unity calls
			// Awake inside AddComponent when the object is active.
			var component = new T();
			component.go = this;
			components.Add(component);
			return component;
		}

		/// <summary>Calls the method by name on every script of this object.</summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (var b in components.OfType<MonoBehaviour>().ToList())
			{
				Engine.Send(b, methodName, value);
			}
		}

		public static GameObject Find(string name) => Engine.Live.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		public static GameObject FindGameObjectWithTag(string tag) => Engine.Live.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

		internal GameObject Copy(Transform parent)
		{
			var copy = new GameObject(name) { tag = tag, active = active };
			copy.transform.SetParent(parent);
			copy.transform.position = transform.position;
			copy.transform.rotation = transform.rotation;
			foreach (var c in components.Where(c => !(c is Transform)))
			{
				var component = c.Copy();
				component.go = copy;
				copy.components.Add(component);
			}
			foreach (var child in transform.children.ToList())
			{
				child.gameObject.Copy(copy.transform);
			}
			return copy;
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public string tag { get => go.tag; set => go.tag = value; }
		public override string name { get => go.name; set => go.name = value; }

		public T GetComponent<T>() where T : class => go.GetComponent<T>();

		internal virtual Component Copy() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) => Engine.Later(this, methodName, time);

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Engine.Step(this, routine);
			return new Coroutine();
		}

		public static void print(object message) => Debug.Log(message);

		internal override Component Copy()
		{
			var copy = (MonoBehaviour)base.Copy();
			copy.awoken = copy.started = false;
			return copy;
		}
	}

	public sealed class Coroutine
	{
		internal Coroutine()
		{
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	/// <summary>World position and rotation as set: moving a parent does not move its children.</summary>
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		public Transform parent { get; private set; }
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Quaternion localRotation
		{
			get => parent == null ? rotation : Quaternion.Inverse(parent.rotation) * rotation;
			set => rotation = parent == null ? value : parent.rotation * value;
		}

		public Vector3 forward => rotation * Vector3.forward;
		public int childCount => children.Count;

		public Transform GetChild(int index) => children[index];

		public void SetParent(Transform p)
		{
			parent?.children.Remove(this);
			parent = p;
			p?.children.Add(this);
		}

		public void LookAt(Transform target) => LookAt(target.position);

		public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);

		/// <summary>Turns about the object's own axes.</summary>
		public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
	}
}
