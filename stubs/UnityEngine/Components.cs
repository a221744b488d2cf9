// Plain stand-in for the Unity engine (not Unity's code): the components, services and attributes
// the game's scripts use. No physics beyond the plain raycast: contacts come from the host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
	}

	public class CharacterController : Collider
	{
		public void Move(Vector3 motion) => transform.position += motion;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		/// <summary>Mass 1: the force is added to the velocity.</summary>
		public void AddForce(Vector3 force) => velocity += force;
	}

	public class Collision
	{
		public Collision(GameObject other) => gameObject = other;

		public GameObject gameObject { get; }
	}

	public static class Physics
	{
		/// <summary>
		/// The nearest active object with a Collider whose position lies within 1 unit of the ray,
		/// ahead of its origin and within maxDistance.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			float nearest = float.MaxValue;
			foreach (var c in Engine.Live.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Collider>()).Where(c => c != null))
			{
				float along = Vector3.Dot(c.transform.position - ray.origin, ray.direction);
				var point = ray.origin + ray.direction * along;
				if (along >= 0 && along <= maxDistance && along < nearest && Vector3.Distance(point, c.transform.position) <= 1)
				{
					nearest = along;
					hitInfo = new RaycastHit { point = point, collider = c };
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main => Engine.Live.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		/// <summary>No screen here: the ray starts at the camera and runs along its forward.</summary>
		public Ray ScreenPointToRay(Vector3 pos) => new Ray(transform.position, transform.forward);
	}

	public class Canvas : Behaviour
	{
	}

	public static class Input
	{
		public static Vector3 mousePosition => Vector3.zero;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;

		public void Stop() => isPlaying = false;

		public void PlayOneShot(AudioClip clip)
		{
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Animator : Behaviour
	{
		/// <summary>The state last played (stand-in only).</summary>
		public string state;

		public void Play(string stateName) => state = stateName;
	}

	public class RuntimeAnimatorController : Object
	{
	}

	public class Sprite : Object
	{
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime => Engine.Frame * timeScale;
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) ? v : defaultValue;

		public static void SetInt(string key, int value) => values[key] = value;
	}

	public static class Resources
	{
		/// <summary>An object named path when a file Resources/path.* lies beside the running program.</summary>
		public static T Load<T>(string path) where T : Object, new()
		{
			var folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			return Directory.Exists(folder) && Directory.GetFiles(folder, path + ".*").Length > 0 ? new T { name = path } : null;
		}
	}

	public static class Application
	{
		public static string identifier = "";
		public static event Action quitting;

		public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

		public static void Quit()
		{
			Debug.Log("Quit");
			quitting?.Invoke();
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);

		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class SpaceAttribute : Attribute
	{
		public SpaceAttribute(float height)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspectorAttribute : Attribute
	{
	}
}
