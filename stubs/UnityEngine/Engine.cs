// A stand-in for the Unity engine: what the host calls to build scenes, feed input and run frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// For each level index, the code that builds its scene.
		/// </summary>
		public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();

		/// <summary>
		/// What the application did: levels loaded, URLs opened, screenshots, log lines, quit.
		/// </summary>
		public static readonly List<string> Records = new List<string>();

		internal static readonly List<GameObject> live = new List<GameObject>();

		internal static readonly List<GameObject> destroying = new List<GameObject>();

		internal static bool building;

		internal static int loading = -1;

		static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>
		/// The live objects, in creation order.
		/// </summary>
		public static IReadOnlyList<GameObject> Objects
		{
			get { return live; }
		}

		/// <summary>
		/// Takes a built hierarchy out of the scene: it is only copied, by Instantiate.
		/// </summary>
		public static GameObject Prefab(GameObject prefab)
		{
			live.Remove(prefab);
			foreach (Transform child in prefab.transform.children)
			{
				Prefab(child.gameObject);
			}
			return prefab;
		}

		/// <summary>
		/// Every object goes, the scene is built with no script running, then Awake runs on its
		/// scripts.
		/// </summary>
		public static void Load(int level)
		{
			foreach (GameObject gameObject in live.ToList())
			{
				Remove(gameObject);
			}
			touching.Clear();
			building = true;
			Scenes[level]();
			building = false;
			foreach (MonoBehaviour script in Live<MonoBehaviour>())
			{
				Send(script, "Awake");
			}
			Records.Add("level " + level + " loaded");
		}

		public static void KeyDown(KeyCode key)
		{
			Input.down.Add(key);
		}

		public static void KeyUp(KeyCode key)
		{
			Input.up.Add(key);
		}

		public static void Tap(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0f);
			Input.mouseDown = true;
		}

		public static void BeginTouch(float x, float y)
		{
			Input.began.Add(new Touch { phase = TouchPhase.Began, position = new Vector2(x, y) });
		}

		public static void Tilt(float x)
		{
			Input.acceleration = new Vector3(x, 0f, 0f);
		}

		/// <summary>
		/// One frame of Time.deltaTime: Start, Update, rigid bodies, trigger entries, destroys, a
		/// level load, then this frame's input clears.
		/// </summary>
		public static void Frame()
		{
			Time.frameCount++;
			List<MonoBehaviour> scripts = Live<MonoBehaviour>().Where(script => script.enabled).ToList();
			foreach (MonoBehaviour script in scripts.Where(script => !script.started))
			{
				script.started = true;
				Send(script, "Start");
			}
			foreach (MonoBehaviour script in scripts)
			{
				Send(script, "Update");
			}
			foreach (Rigidbody body in Live<Rigidbody>())
			{
				body.transform.position += body.velocity * Time.deltaTime;
			}
			List<BoxCollider> colliders = Live<BoxCollider>();
			HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					BoxCollider a = colliders[i];
					BoxCollider b = colliders[j];
					if ((a.isTrigger || b.isTrigger) && Overlap(a, b) && now.Add((a, b)) && !touching.Contains((a, b)))
					{
						Message(a.gameObject, b);
						Message(b.gameObject, a);
					}
				}
			}
			// A trigger may have moved either one away: only what still overlaps stays touching.
			now.RemoveWhere(pair => !Overlap(pair.Item1, pair.Item2));
			touching = now;
			foreach (GameObject gameObject in destroying)
			{
				Remove(gameObject);
			}
			destroying.Clear();
			if (loading >= 0)
			{
				int level = loading;
				loading = -1;
				Load(level);
			}
			Input.down.Clear();
			Input.up.Clear();
			Input.began.Clear();
			Input.mouseDown = false;
		}

		static List<T> Live<T>()
		{
			return live.SelectMany(gameObject => gameObject.components).OfType<T>().ToList();
		}

		static bool Overlap(BoxCollider a, BoxCollider b)
		{
			Vector3 d = a.transform.position - b.transform.position;
			return Math.Abs(d.x) * 2f < a.size.x + b.size.x && Math.Abs(d.y) * 2f < a.size.y + b.size.y && Math.Abs(d.z) * 2f < a.size.z + b.size.z;
		}

		static void Message(GameObject gameObject, Collider other)
		{
			foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour>().ToList())
			{
				Send(script, "OnTriggerEnter", other);
			}
		}

		static void Remove(GameObject gameObject)
		{
			gameObject.destroyed = true;
			live.Remove(gameObject);
			foreach (Component component in gameObject.components)
			{
				component.destroyed = true;
			}
			foreach (Transform child in gameObject.transform.children)
			{
				Remove(child.gameObject);
			}
		}

		/// <summary>
		/// Calls a script's method by name, as the engine does; scripts keep them private.
		/// </summary>
		internal static void Send(MonoBehaviour script, string name, params object[] args)
		{
			Type type = script.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo method))
			{
				method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods[(type, name)] = method;
			}
			method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}
