// Stand-in for the Unity engine: Time, Input, PlayerPrefs, Application and SceneManager.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Game time: it advances by the frame's 1/60 s times timeScale.</summary>
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		/// <summary>One for the process, kept across scene loads.</summary>
		public static float timeScale { get; set; } = 1f;
	}

	public static class Input
	{
		/// <summary>True while the host holds the key down.</summary>
		public static bool GetKey(KeyCode key)
		{
			return Host.keys_held.Contains(key);
		}
	}

	/// <summary>One store for the process.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}
	}

	public static class Application
	{
		/// <summary>Writes the address it would open.</summary>
		public static void OpenURL(string url)
		{
			Host.Write("open url: " + url);
		}

		/// <summary>Marks the game quit; the host stops stepping frames.</summary>
		public static void Quit()
		{
			Host.Write("quit");
			Host.has_quit = true;
		}

		/// <summary>Loads the scene at the end of the frame.</summary>
		public static void LoadLevel(string name)
		{
			Host.pending_scene = name;
		}

		public static void LoadLevel(int index)
		{
			LoadLevel(Host.scene_order[index]);
		}

		public static int loadedLevel
		{
			get { return Host.scene_order.IndexOf(Host.scene_name); }
		}

		public static string loadedLevelName
		{
			get { return Host.scene_name; }
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			Application.LoadLevel(sceneName);
		}
	}
}
