// Plain stand-in for the Unity engine: time, screen, input, saved preferences and scene loading.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1920;
		public static int height { get; internal set; } = 1080;
	}

	public enum KeyCode { Space, Mouse0 }

	public static class Input
	{
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static HashSet<KeyCode> next = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

		/// <summary>
		/// An axis that was never set gives 0 here; Unity throws for an axis not defined in the
		/// input settings.
		/// </summary>
		public static float GetAxis(string name) => axes.TryGetValue(name, out float v) ? v : 0;
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		/// <summary>
		/// True here only for keys pressed this frame; Unity's anyKey stays true while any key is
		/// held.
		/// </summary>
		public static bool anyKey => down.Count > 0;
	}

	/// <summary>Kept in a file (Host.prefs_path), written on Save and on Quit.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;

		static Dictionary<string, int> all {
			get {
				if (values == null) {
					values = new Dictionary<string, int>();
					if (File.Exists(Host.prefs_path))
						foreach (string[] kv in File.ReadAllLines(Host.prefs_path).Select(l => l.Split('=')).Where(kv => kv.Length == 2))
							values[kv[0]] = int.Parse(kv[1]);
				}
				return values;
			}
		}

		internal static void reload() => values = null;

		public static bool HasKey(string key) => all.ContainsKey(key);
		public static int GetInt(string key) => all.TryGetValue(key, out int v) ? v : 0;
		public static void SetInt(string key, int value) => all[key] = value;
		public static void DeleteAll() => all.Clear();

		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(Host.prefs_path)));
			File.WriteAllLines(Host.prefs_path, all.Select(kv => kv.Key + "=" + kv.Value));
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";

		/// <summary>Loads a registered scene at the end of the frame.</summary>
		public static void LoadLevel(string name)
		{
			if (CanStreamedLevelBeLoaded(name))
				Host.pending = name;
			else
				System.Console.Error.WriteLine("Scene '" + name + "' couldn't be loaded");
		}

		public static bool CanStreamedLevelBeLoaded(string name) => Host.scenes.ContainsKey(name);

		public static void Quit()
		{
			PlayerPrefs.Save();
			Host.quit = true;
		}
	}
}
