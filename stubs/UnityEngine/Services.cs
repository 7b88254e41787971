// Stand-in for the game engine (namespace UnityEngine): time, input, the screen, saved settings,
// the application, sound settings, resources, the log and the device, plain.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		public static float time;
	}

	public enum KeyCode { UpArrow, DownArrow, RightArrow, LeftArrow }

	// Set by the host. Down and up last one frame; Engine.RunFrame clears them.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseDown, mouseHeld, mouseUp;
		public static List<KeyCode> keys = new List<KeyCode>();

		public static bool GetMouseButtonDown(int button) { return mouseDown; }
		public static bool GetMouseButton(int button) { return mouseDown || mouseHeld; }
		public static bool GetMouseButtonUp(int button) { return mouseUp; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	// Kept in a file beside the program, written at the end of a frame that changed it.
	public static class PlayerPrefs
	{
		private static readonly string s_path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		private static Dictionary<string, int> s_values;
		private static bool s_changed;

		private static Dictionary<string, int> Values
		{
			get
			{
				if (s_values == null)
				{
					s_values = new Dictionary<string, int>();
					if (File.Exists(s_path))
					{
						foreach (string line in File.ReadAllLines(s_path))
						{
							int i = line.LastIndexOf('=');
							s_values[line.Substring(0, i)] = int.Parse(line.Substring(i + 1));
						}
					}
				}
				return s_values;
			}
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static int GetInt(string key) { int value; Values.TryGetValue(key, out value); return value; }
		public static void SetInt(string key, int value) { Values[key] = value; s_changed = true; }
		public static void DeleteAll() { Values.Clear(); s_changed = true; }

		public static void Save()
		{
			if (s_changed) File.WriteAllLines(s_path, Values.Select(p => p.Key + "=" + p.Value));
			s_changed = false;
		}
	}

	// A scene load records the scene and destroys every object not kept by DontDestroyOnLoad;
	// the scenes themselves are built by the host.
	public static class Application
	{
		public static bool isEditor = false;
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static int targetFrameRate;
		public static string loadedLevelName = "";
		public static int loadedLevel;
		private static List<string> s_levels = new List<string>();

		// Stand-in only: what Quit and OpenURL were asked, for a host to read.
		public static bool quitCalled;
		public static string openedURL;

		public static void LoadLevel(string name)
		{
			if (!s_levels.Contains(name)) s_levels.Add(name);
			loadedLevel = s_levels.IndexOf(name);
			loadedLevelName = name;
			foreach (GameObject go in Engine.s_objects) if (go.transform.parent == null && !go.m_dontDestroy) Object.Destroy(go);
		}
		public static void LoadLevel(int index) { LoadLevel(s_levels[index]); }
		public static void Quit() { quitCalled = true; }
		public static void OpenURL(string url) { openedURL = url; }
	}

	public static class AudioListener
	{
		public static bool pause;
		public static float volume = 1f;
	}

	public enum AndroidActivityIndicatorStyle { Large }

	public static class Handheld
	{
		// Stand-in only: whether the activity indicator is shown.
		public static bool indicatorShown;

		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
		public static void StartActivityIndicator() { indicatorShown = true; }
		public static void StopActivityIndicator() { indicatorShown = false; }
	}

	// Load("X") finds the file X plus one extension in the Resources folder beside the program:
	// a .txt file gives a TextAsset, a .mat file a Material.
	public static class Resources
	{
		public static Object Load(string path)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			if (!Directory.Exists(folder)) return null;
			foreach (string file in Directory.GetFiles(folder))
			{
				if (Path.GetFileNameWithoutExtension(file) != path) continue;
				if (file.EndsWith(".txt")) return new TextAsset { name = path, text = File.ReadAllText(file) };
				if (file.EndsWith(".mat")) return new Material(null) { name = path };
			}
			return null;
		}

		public static Object[] FindObjectsOfTypeAll(Type type) { return Engine.Find(type, true); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
	}

	public static class GUI
	{
		// Stand-in only: the last label's text.
		public static string lastLabel;

		public static void Label(Rect position, string text) { lastLabel = text; }
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public enum RuntimePlatform { Android, WindowsEditor }

	// Answers java/util/Locale's getDefault().getLanguage() from the machine's culture; like the
	// engine's bridge, it throws on any platform but Android.
	public class AndroidJavaObject
	{
		public T Call<T>(string methodName) { return (T)(object)CultureInfo.CurrentCulture.TwoLetterISOLanguageName; }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
		{
			if (Application.platform != RuntimePlatform.Android) throw new Exception("AndroidJavaClass is only on Android");
		}

		public T CallStatic<T>(string methodName) { return (T)(object)new AndroidJavaObject(); }
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class ExecuteInEditMode : Attribute { }

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent) { }
	}
}
