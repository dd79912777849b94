// Stand-in for the Unity engine (UnityEngine): time, logging, saved preferences, resources,
// the application and the device, as the game's scripts call them.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public static float realtimeSinceStartup;
		public static int frameCount;

		internal static void Advance(float dt)
		{
			frameCount++;
			realtimeSinceStartup += dt;
			deltaTime = dt * timeScale;
			time += deltaTime;
		}

		internal static void Reset()
		{
			time = deltaTime = realtimeSinceStartup = 0f;
			timeScale = 1f;
			frameCount = 0;
		}
	}

	public static class Debug
	{
		// The engine's console: kept apart from what the screens print.
		public static TextWriter Console = System.Console.Error;

		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void LogException(Exception exception) { Console.WriteLine("Exception: " + exception); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in this dictionary for the life of the process, so nothing carries over
		/// to the next run, unlike Unity, which keeps PlayerPrefs on disk between runs.
		/// </summary>
		static readonly Dictionary<string, object> _values = new Dictionary<string, object>();

		public static bool HasKey(string key) { return _values.ContainsKey(key); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return _values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { _values[key] = value; }
		public static string GetString(string key) { return GetString(key, string.Empty); }
		public static string GetString(string key, string defaultValue) { return _values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetString(string key, string value) { _values[key] = value; }
		public static void DeleteKey(string key) { _values.Remove(key); }
		public static void DeleteAll() { _values.Clear(); }
		/// <summary>
		/// Does nothing in this stub, unlike Unity, where Save writes the modified preferences to
		/// disk.
		/// </summary>
		public static void Save() { }
	}

	public class TextAsset : Object
	{
		readonly string _text;

		public TextAsset(string text)
		{
			_text = text;
		}

		public string text { get { return _text; } }
		public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(_text); } }

		public override string ToString()
		{
			return _text;
		}
	}

	public static class Resources
	{
		/// <summary>The Resources folder: src/Resources, copied beside the game's assembly.</summary>
		public static string Root = Path.Combine(AppContext.BaseDirectory, "Resources");

		public static T Load<T>(string path) where T : Object
		{
			return Load(path, typeof(T)) as T;
		}

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		/// <summary>
		/// Any file found is read as a TextAsset, whatever type is asked for; a GameObject request
		/// for an existing file gives null, and one for a missing file gives a blank placeholder
		/// prefab, whereas Unity returns null for a path that is not there.
		/// </summary>
		public static Object Load(string path, Type type)
		{
			string file = FindFile(path);
			if (file == null)
				return type == typeof(GameObject) ? Placeholder(path) : null;
			if (type == typeof(GameObject))
				return null;
			return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileNameWithoutExtension(file) };
		}

		// Missing art (a model, an effect) loads as a blank prefab named after it.
		static GameObject Placeholder(string path)
		{
			GameObject go = new GameObject(Path.GetFileName(path));
			Engine.MakePrefab(go);
			return go;
		}

		static string FindFile(string path)
		{
			string dir = Path.GetDirectoryName(Path.Combine(Root, path));
			string name = Path.GetFileName(path);
			if (!Directory.Exists(dir))
				return null;
			foreach (string file in Directory.GetFiles(dir))
				if (Path.GetFileNameWithoutExtension(file) == name)
					return file;
			return null;
		}

		public static void UnloadAsset(Object asset) { }
		/// <summary>
		/// Returns an operation that is already finished, and nothing is unloaded.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone = true;
		public float progress = 1f;
	}

	public static class Application
	{
		public static string loadedLevelName = string.Empty;
		public static bool isQuitting;
		public static bool isPlaying = true;

		public static void LoadLevel(string name)
		{
			Engine.RequestLevel(name);
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			return Engine.RequestLevel(name);
		}

		/// <summary>
		/// Only raises the flag and does not close anything, unlike Unity, where Quit shuts the
		/// player down.
		/// </summary>
		public static void Quit()
		{
			isQuitting = true;
		}
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27,
	}

	public static class Input
	{
		/// <summary>The keys released this frame, as the host delivers them.</summary>
		public static readonly HashSet<KeyCode> KeysUp = new HashSet<KeyCode>();

		public static bool GetKeyUp(KeyCode key) { return KeysUp.Contains(key); }
		/// <summary>
		/// Always 0 in this stub, whatever the name, unlike Unity, which returns the axis's current
		/// value.
		/// </summary>
		public static float GetAxis(string axisName) { return 0f; }
	}

	public static class Screen
	{
		public static int sleepTimeout;
		public static int width = 1280;
		public static int height = 720;
	}

	public enum FullScreenMovieControlMode
	{
		Full = 0,
		Minimal = 1,
		CancelOnInput = 2,
		Hidden = 3,
	}

	public static class Handheld
	{
		// No movie player here: nothing is played.
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) { return false; }
		public static void Vibrate() { }
	}

	public static class Caching
	{
		public static bool ready { get { return true; } }
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
	}

	public class Font : Object
	{
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
	}

	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f;
		public float height = 2f;
		public Vector3 center = Vector3.zero;
		public bool isTrigger;
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}
}
