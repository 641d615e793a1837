// Stand-in for the Unity runtime's static services: Time, Debug, Application, PlayerPrefs (kept in a
// file under Application.persistentDataPath), Input, Screen, SystemInfo, Random, Mathf and Resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		/// <summary>
		/// deltaTime always equals unscaledDeltaTime in this stub, as in Unity only with a time
		/// scale of 1, and there is no timeScale to change it.
		/// </summary>
		internal static void Advance(float dt)
		{
			unscaledDeltaTime = deltaTime = dt;
			unscaledTime += dt;
			time += dt;
		}
		internal static void Reset() { time = deltaTime = unscaledTime = unscaledDeltaTime = 0; }
	}

	public static class Debug
	{
		public static Action<string> Output = Console.WriteLine;
		public static void Log(object message) { Output(message?.ToString() ?? "Null"); }
		public static void LogWarning(object message) { Output("Warning: " + message); }
		public static void LogError(object message) { Output("Error: " + message); }
		public static void LogException(Exception exception) { Output("Exception: " + exception); }
	}

	public static class Application
	{
		/// <summary>The setting that moves the save folder (and the PlayerPrefs file in it).</summary>
		public const string DataPathVariable = "REVERSI_DATA_PATH";
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable(DataPathVariable);
				if (string.IsNullOrEmpty(path)) path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Reversi");
				Directory.CreateDirectory(path);
				return path;
			}
		}
		/// <summary>
		/// dataPath is the same save folder in this stub, whereas Unity points it at the game's own
		/// data files.
		/// </summary>
		public static string dataPath { get { return persistentDataPath; } }
		public static string version { get { return "1.0.0"; } }
		public static string productName { get { return "Reversi"; } }
		public static string bundleIdentifier { get { return "com.example.reversi"; } }
		/// <summary>From the LANG setting: Japanese when it starts with "ja".</summary>
		public static SystemLanguage systemLanguage
		{
			get { return (Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("ja") ? SystemLanguage.Japanese : SystemLanguage.English; }
		}
		public static string loadedLevelName { get { return Engine.LoadedScene; } }

		public static void LoadLevel(string name) { Engine.RequestLoad(name); }
		public static void LoadLevel(int index) { Engine.RequestLoad(Engine.SceneName(index)); }
		public static AsyncOperation LoadLevelAsync(int index) { return LoadLevelAsync(Engine.SceneName(index)); }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			Engine.pendingAsync = new AsyncOperation { scene = name };
			return Engine.pendingAsync;
		}
		/// <summary>Nothing is opened here: the address is printed.</summary>
		public static void OpenURL(string url) { Debug.Output("OpenURL: " + url); }
		public static void Quit()
		{
			Engine.Broadcast("OnApplicationQuit");
			PlayerPrefs.Save();
			Engine.QuitRequested = true;
		}
	}

	public enum SystemLanguage { Japanese, English }

	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string loadedFrom;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }
		static Dictionary<string, string> Values
		{
			get
			{
				string file = FilePath;
				if (values == null || loadedFrom != file)
				{
					loadedFrom = file;
					values = new Dictionary<string, string>();
					if (File.Exists(file))
						foreach (string line in File.ReadAllLines(file))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0) values[Uri.UnescapeDataString(line.Substring(0, tab))] = Uri.UnescapeDataString(line.Substring(tab + 1));
						}
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return Values.TryGetValue(key, out string v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { Values[key] = value.ToString(); }
		public static void SetString(string key, string value) { Values[key] = value ?? ""; }
		public static void Save()
		{
			File.WriteAllLines(FilePath, Values.Select(kv => Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(kv.Value)));
		}
	}

	public enum KeyCode { Escape }

	/// <summary>Keys and the pointer, set by the host for one frame.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		static readonly HashSet<int> buttonDown = new HashSet<int>(), buttonUp = new HashSet<int>();
		public static Vector3 mousePosition { get; set; }
		public static bool multiTouchEnabled { get; set; } = true;
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return buttonDown.Contains(button); }
		public static bool GetMouseButtonUp(int button) { return buttonUp.Contains(button); }

		public static void PressKey(KeyCode key) { down.Add(key); }
		public static void PointerDown(int button) { buttonDown.Add(button); }
		public static void PointerUp(int button) { buttonUp.Add(button); }
		internal static void EndFrame() { down.Clear(); buttonDown.Clear(); buttonUp.Clear(); }
		internal static void Reset() { EndFrame(); mousePosition = Vector3.zero; }
	}

	public enum ScreenOrientation { Portrait }
	public static class Screen
	{
		public static int width { get; set; } = 1080;
		public static int height { get; set; } = 1920;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get { return Environment.MachineName.ToLowerInvariant(); } }
		public static string deviceModel { get { return "Console"; } }
		public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		/// <summary>
		/// NextDouble stays below 1, while Unity's Random.value can also return 1.
		/// </summary>
		public static float value { get { return (float)random.NextDouble(); } }
		public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
	}

	public static class Mathf
	{
		public static int Abs(int v) { return Math.Abs(v); }
		public static float Abs(float v) { return Math.Abs(v); }
		public static float Clamp01(float v) { return Math.Clamp(v, 0f, 1f); }
	}

	/// <summary>Assets are not here: every load answers a blank placeholder of the asked type, outside
	/// the scene, as a prefab is.</summary>
	public static class Resources
	{
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		/// <summary>
		/// A missing path never gives null in this stub, unlike Unity. A GameObject or component
		/// request builds an inactive object taken out of Engine.objects, so Find and
		/// FindObjectOfType skip it.
		/// </summary>
		public static Object Load(string path, Type type)
		{
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				var prefab = new GameObject(Path.GetFileName(path)) { asset = true };
				Engine.objects.Remove(prefab);
				return type == typeof(GameObject) ? prefab : prefab.GetComponent(type) ?? prefab.AddComponent(type);
			}
			var asset = (Object)Activator.CreateInstance(type, true);
			asset.name = Path.GetFileName(path);
			return asset;
		}
	}
}

namespace UnityEngine
{
	/// <summary>Stand-in for the phone's Java side: every call is printed and answers an empty value.</summary>
	public class AndroidJavaObject : IDisposable
	{
		readonly string className;
		public AndroidJavaObject(string className, params object[] args) { this.className = className; }
		public void CallStatic(string methodName, params object[] args)
		{
			Log(methodName, args);
			// Besides printing, calls on AdLibrary.ClassName are handed to AdLibrary.Call, where
			// Unity would send them to Java.
			if (className == AdLibrary.ClassName) AdLibrary.Call(methodName, args);
		}
		public T CallStatic<T>(string methodName, params object[] args) { Log(methodName, args); return Empty<T>(); }
		public void Dispose() { }

		void Log(string methodName, object[] args) { Debug.Log("Java " + className + "." + methodName + "(" + string.Join(", ", args) + ")"); }
		static T Empty<T>() { return typeof(T) == typeof(string) ? (T)(object)"" : default(T); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
