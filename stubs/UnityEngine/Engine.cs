// Plain stand-in for the Unity engine (not Unity's code): the host's entry (Engine), the frame loop,
// scene loading through the host's builders, Invoke, coroutines and delayed Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	/// <summary>
	/// The host's entry (stand-in only): the host gives a builder for each scene, runs the game in
	/// frames of 0.02 s and resets the engine between tests.
	/// </summary>
	public static class Engine
	{
		public const float Frame = 0.02f;
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);
		public static string Scene { get; private set; }
		public static IEnumerable<GameObject> Objects => Live;

		internal static readonly List<GameObject> Live = new List<GameObject>();
		internal static string pending;
		static readonly List<Call> Calls = new List<Call>();
		static readonly Dictionary<(Type, string), MethodInfo> Methods = new Dictionary<(Type, string), MethodInfo>();
		static double clock;
		static int frame;

		/// <summary>A call due on the scaled clock: an Invoke, a coroutine step or a delayed Destroy.</summary>
		class Call
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public GameObject target;
			public double due;
			public int frame;
		}

		public static void Run(float seconds)
		{
			for (int n = (int)Math.Round(seconds / Frame); n > 0; n--)
			{
				frame++;
				if (pending != null)
				{
					Load(pending);
				}
				Messages("Awake", b => !b.awoken, b => b.awoken = true);
				Messages("Start", b => b.awoken && !b.started, b => b.started = true);
				var running = Behaviours().Where(b => b.started).ToList();
				foreach (var name in new[] { "FixedUpdate", "Update" })
				{
					foreach (var b in running.Where(b => b.enabled && b.gameObject.activeInHierarchy))
					{
						Send(b, name);
					}
				}
				clock += Frame * Time.timeScale;
				foreach (var call in Calls.Where(c => c.frame < frame && c.due <= clock + 1e-4).ToList())
				{
					Calls.Remove(call);
					if (call.target != null)
					{
						Destroy(call.target);
					}
					else if (call.owner.gameObject.destroyed)
					{
						continue;
					}
					else if (call.method != null)
					{
						Send(call.owner, call.method);
					}
					else if (call.owner.gameObject.activeInHierarchy)
					{
						Step(call.owner, call.routine);
					}
				}
			}
		}

		public static void Reset()
		{
			Live.Clear();
			Calls.Clear();
			PlayerPrefs.values.Clear();
			Time.timeScale = 1;
			AudioListener.volume = 1;
			clock = 0;
			frame = 0;
			pending = null;
			Scene = null;
		}

		static void Load(string name)
		{
			pending = null;
			var scene = Scenes.Keys.FirstOrDefault(k => string.Equals(k, name, StringComparison.OrdinalIgnoreCase));
			if (scene == null)
			{
				Debug.Log("Scene '" + name + "' couldn't be loaded");
				return;
			}
			foreach (var go in Live.Where(o => !o.Kept).ToList())
			{
				Destroy(go);
			}
			Scenes[scene]();
			Scene = scene;
			Debug.Log("scene " + scene);
		}

		static IEnumerable<MonoBehaviour> Behaviours() =>
			Live.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>());

		/// <summary>Calls the message once for each behaviour that wants it, until none is left.</summary>
		static void Messages(string name, Func<MonoBehaviour, bool> wants, Action<MonoBehaviour> mark)
		{
			for (var due = Behaviours().Where(wants).ToList(); due.Count > 0; due = Behaviours().Where(wants).ToList())
			{
				foreach (var b in due.Where(b => wants(b) && b.gameObject.activeInHierarchy))
				{
					mark(b);
					Send(b, name);
				}
			}
		}

		/// <summary>Calls a script's method by name, private or public, as Unity's messages do.</summary>
		internal static void Send(MonoBehaviour target, string name, object arg = null)
		{
			var key = (target.GetType(), name);
			if (!Methods.TryGetValue(key, out var method))
			{
				Methods[key] = method = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			try
			{
				method?.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		internal static void Later(MonoBehaviour owner, string method, float time) =>
			Calls.Add(new Call { owner = owner, method = method, due = clock + time, frame = frame });

		internal static void Later(GameObject target, float time) =>
			Calls.Add(new Call { target = target, due = clock + time, frame = frame });

		/// <summary>Runs the coroutine to its next yield and schedules the step after it.</summary>
		internal static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				var wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
				Calls.Add(new Call { owner = owner, routine = routine, due = clock + wait, frame = frame });
			}
		}

		internal static void Destroy(GameObject go)
		{
			go.transform.SetParent(null);
			foreach (var o in Live.Where(o => o == go || o.IsBelow(go)).ToList())
			{
				o.destroyed = true;
				Live.Remove(o);
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>The scene loads at the start of the next frame.</summary>
		public static void LoadScene(string sceneName) => Engine.pending = sceneName;
	}
}
