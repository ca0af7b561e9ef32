// Plain stand-in for the Unity engine: the host's part (scenes, frames, input, mouse, screen), stand-in only.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

[assembly: InternalsVisibleTo("Tests")]
[assembly: InternalsVisibleTo("example")]

namespace UnityEngine
{
	/// <summary>Does what the Unity player does around the scripts.</summary>
	public static class Host
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static string pending;
		internal static double time;
		public static int frame { get; private set; }
		public static bool quit;
		/// <summary>The file PlayerPrefs are kept in.</summary>
		public static string prefs_path = Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "bangy", "PlayerPrefs.txt");

		public static void Register(string scene, Action build) => scenes[scene] = build;

		/// <summary>The loaded scene's objects, active or not.</summary>
		public static IEnumerable<GameObject> Objects => objects;

		/// <summary>Takes an object and its children out of the scene: an asset that Instantiate copies.</summary>
		public static GameObject Prefab(GameObject root)
		{
			foreach (Transform t in root.transform.hierarchy())
				objects.Remove(t.gameObject);
			return root;
		}

		/// <summary>Destroys the scene's objects and builds the named one (static fields stay).</summary>
		public static void Load(string scene)
		{
			clear(scene);
			Time.timeSinceLevelLoad = 0;
			scenes[scene]();
		}

		/// <summary>One frame: Start, FixedUpdate and physics, Update, coroutines, then a pending scene load.</summary>
		public static void Step(float dt)
		{
			frame++;
			Input.down = Input.next;
			Input.next = new HashSet<KeyCode>();
			Time.realtimeSinceStartup += dt;
			Time.deltaTime = dt * Time.timeScale;
			Time.timeSinceLevelLoad += Time.deltaTime;
			time += Time.deltaTime;

			foreach (MonoBehaviour b in scripts())
				if (!b.started && live(b)) {
					b.started = true;
					call(b, "Start");
				}
			if (Time.timeScale > 0) {
				foreach (MonoBehaviour b in scripts().Where(b => b.started))
					if (live(b))
						call(b, "FixedUpdate");
				Physics.step(Time.deltaTime);
			}
			foreach (MonoBehaviour b in scripts().Where(b => b.started))
				if (live(b))
					call(b, "Update");
			foreach (MonoBehaviour b in scripts())
				foreach (Coroutine c in b.coroutines.ToArray())
					if (c.frame < frame && time >= c.until && b.coroutines.Contains(c) && b.gameObject.activeInHierarchy && !c.advance())
						b.coroutines.Remove(c);
			Input.down.Clear();
			if (pending != null)
				Load(pending);
		}

		/// <summary>Frames of dt until the seconds have passed (real time) or the program quits.</summary>
		public static void Run(float seconds, float dt = 0.02f)
		{
			for (int i = 0; i < Math.Round(seconds / dt) && !quit; i++)
				Step(dt);
		}

		/// <summary>A key down for the next frame.</summary>
		public static void Press(KeyCode key) => Input.next.Add(key);

		/// <summary>An axis value from the next frame on, until changed.</summary>
		public static void SetAxis(string axis, float value) => Input.axes[axis] = value;

		public static void MouseEnter(GameObject target) => target.SendMessage("OnMouseEnter");
		public static void MouseExit(GameObject target) => target.SendMessage("OnMouseExit");
		public static void MouseDown(GameObject target) => target.SendMessage("OnMouseDown");

		public static void SetScreen(int width, int height)
		{
			Screen.width = width;
			Screen.height = height;
		}

		/// <summary>For tests: no objects or scenes, time and input back to the start, preferences reread.</summary>
		public static void Reset()
		{
			clear("");
			scenes.Clear();
			frame = 0;
			time = 0;
			quit = false;
			Time.timeScale = 1;
			Time.realtimeSinceStartup = 0;
			Input.axes.Clear();
			Input.next.Clear();
			Input.down.Clear();
			SetScreen(1920, 1080);
			PlayerPrefs.reload();
		}

		static void clear(string scene)
		{
			foreach (GameObject o in objects)
				o.destroyed = true;
			objects.Clear();
			Physics.reset();
			pending = null;
			Application.loadedLevelName = scene;
		}

		static bool live(MonoBehaviour b) => b.enabled && b.gameObject.activeInHierarchy;

		static MonoBehaviour[] scripts() => objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray();

		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// Calls a script's own method by name, as the engine does, with no arguments or the one given.
		internal static void call(MonoBehaviour b, string name, object argument = null)
		{
			if (!methods.TryGetValue((b.GetType(), name), out MethodInfo m)) {
				m = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				methods[(b.GetType(), name)] = m;
			}
			try {
				m?.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { argument });
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}
}
