// Stand-in for Unity's scene loading and PlayerPrefs. There are no scene files: loading a scene
// destroys every object not kept with DontDestroyOnLoad, makes it the active scene and lets the host
// build its objects (Host.OnLoadScene). PlayerPrefs is a typed key-value store saved as JSON in the
// folder named by the PLAYERPREFS_DIR environment variable (default: the user's application data).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
		public int buildIndex;
	}

	public static class SceneManager
	{
		static Scene active;
		static AsyncOperation pending;
		static Scene next;

		public static Scene GetActiveScene() => active;
		/// <summary>
		/// A name missing from Host.BuildScenes still loads here with build index -1, whereas Unity
		/// logs an error and returns null for a scene not in the build settings.
		/// </summary>
		public static AsyncOperation LoadSceneAsync(string sceneName) => Load(sceneName, Array.IndexOf(Host.BuildScenes, sceneName), false);
		/// <summary>
		/// An out-of-range index loads a scene with an empty name and that index here; Unity logs
		/// an error and loads nothing.
		/// </summary>
		internal static AsyncOperation Load(int index) => Load(index >= 0 && index < Host.BuildScenes.Length ? Host.BuildScenes[index] : "", index, true);
		internal static AsyncOperation Load(string name) => Load(name, Array.IndexOf(Host.BuildScenes, name), true);

		static AsyncOperation Load(string name, int index, bool now)
		{
			next = new Scene { name = name, buildIndex = index };
			return pending = new AsyncOperation { now = now };
		}

		internal static void EndOfFrame()
		{
			if (pending == null) return;
			if (!pending.now && pending.progress < 0.9f) { pending.progress += 0.45f; return; }
			var done = pending;
			pending = null;
			Host.Unload();
			active = next;
			done.progress = 1;
			done.isDone = true;
			Host.OnLoadScene?.Invoke(active.name);
		}

		internal static void Clear() { active = default; pending = null; }
	}
}

namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		internal bool now;
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> store;

		static string FilePath => Path.Combine(Environment.GetEnvironmentVariable("PLAYERPREFS_DIR")
			?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "unity-standin"), "playerprefs.json");

		static Dictionary<string, object> Store
		{
			get
			{
				if (store != null) return store;
				store = new Dictionary<string, object>();
				if (File.Exists(FilePath))
					foreach (var e in JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(FilePath)))
						store[e.Key] = e.Value[0] == "int" ? int.Parse(e.Value[1]) : e.Value[0] == "float" ? float.Parse(e.Value[1], CultureInfo.InvariantCulture) : (object)e.Value[1];
				return store;
			}
		}

		public static void SetInt(string key, int value) => Store[key] = value;
		public static void SetFloat(string key, float value) => Store[key] = value;
		public static void SetString(string key, string value) => Store[key] = value;
		public static int GetInt(string key, int defaultValue = 0) => Store.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0) => Store.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
		public static string GetString(string key, string defaultValue = "") => Store.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		public static bool HasKey(string key) => Store.ContainsKey(key);
		public static void DeleteAll() => Store.Clear();

		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Store.ToDictionary(e => e.Key,
				e => new[] { e.Value is int ? "int" : e.Value is float ? "float" : "string", Convert.ToString(e.Value, CultureInfo.InvariantCulture) })));
		}
	}
}
