// Stand-in for the Unity engine's runtime services: Time (a simulated clock), Input (mouse, axes,
// buttons, device orientation as the host sets them), Screen, Application (scene loading, platform,
// data path, OpenURL, user authorization), PlayerPrefs (kept in a file under the data path),
// Resources and Debug (printing to standard output). Own code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor, WindowsEditor, IPhonePlayer, Android, WindowsPlayer, LinuxPlayer, WebGLPlayer }
	public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }
	public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, Landscape = 3, LandscapeRight = 4, AutoRotation = 5 }
	public enum UserAuthorization { WebCam = 1, Microphone = 2 }
	public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

	public static class Time
	{
		static double now;
		public static float time { get { return (float)now; } }
		public static float deltaTime { get; private set; }
		public static int frameCount { get; private set; }
		internal static void Advance(float dt) { now += dt; deltaTime = dt; frameCount++; }
	}

	public static class Input
	{
		static bool held, down, up;
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		static HashSet<string> buttonsUp = new HashSet<string>();
		public static Vector3 mousePosition;
		public static DeviceOrientation deviceOrientation = DeviceOrientation.Portrait;

		/// <summary>
		/// Only button 0 is ever reported here, so GetMouseButton(1) or (2) is always false; Unity
		/// also reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		/// <summary>
		/// An axis name never set by the host gives 0 in this stub, unlike Unity, which throws an
		/// ArgumentException for an axis not set up in the Input Manager.
		/// </summary>
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }
		public static bool GetButtonUp(string buttonName) { return buttonsUp.Contains(buttonName); }

		/// <summary>Host: the finger goes down at a screen point (seen from the next frame on).</summary>
		public static void Press(Vector3 position) { mousePosition = position; held = true; down = true; }
		/// <summary>Host: the finger moves while held.</summary>
		public static void Move(Vector3 position) { mousePosition = position; }
		/// <summary>Host: the finger lifts.</summary>
		public static void Release() { held = false; up = true; }
		/// <summary>Host: holds an axis or button at a value; going back to 0 releases a button.</summary>
		public static void SetAxis(string name, float value)
		{
			if (GetAxis(name) != 0 && value == 0) buttonsUp.Add(name);
			axes[name] = value;
		}
		internal static void EndFrame()
		{
			down = false; up = false;
			buttonsUp.Clear();
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		static ScreenOrientation asked = ScreenOrientation.Portrait, shown = ScreenOrientation.Portrait;
		/// <summary>Under AutoRotation the screen turns to the device's orientation where its autorotate flag allows it.</summary>
		public static ScreenOrientation orientation
		{
			get
			{
				ScreenOrientation d = (ScreenOrientation)Input.deviceOrientation;
				if (asked == ScreenOrientation.AutoRotation && d >= ScreenOrientation.Portrait && d <= ScreenOrientation.LandscapeRight
					&& new[] { autorotateToPortrait, autorotateToPortraitUpsideDown, autorotateToLandscapeLeft, autorotateToLandscapeRight }[(int)d - 1]) shown = d;
				return shown;
			}
			set { asked = value; if (value != ScreenOrientation.AutoRotation) shown = value; }
		}
		public static bool autorotateToPortrait = true;
		public static bool autorotateToPortraitUpsideDown = true;
		public static bool autorotateToLandscapeLeft = true;
		public static bool autorotateToLandscapeRight = true;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static bool isEditor = false;
		public static int targetFrameRate = -1;
		public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "arapp-data");
		public static int loadedLevel = -1;
		public static string loadedLevelName = string.Empty;
		/// <summary>Host: whether the user grants an authorization the app asks for.</summary>
		public static bool userGrants = true;
		static HashSet<UserAuthorization> granted = new HashSet<UserAuthorization>();
		/// <summary>Every link the app asked the device to open.</summary>
		public static List<string> openedURLs = new List<string>();

		public static void LoadLevel(int index) { Host.RequestLoad(index, false); }
		public static void LoadLevel(string name) { int i = IndexOrError(name); if (i >= 0) LoadLevel(i); }
		public static AsyncOperation LoadLevelAsync(int index) { return Host.RequestLoad(index, true); }
		public static AsyncOperation LoadLevelAsync(string name) { int i = IndexOrError(name); return i >= 0 ? LoadLevelAsync(i) : null; }
		static int IndexOrError(string name)
		{
			int i = Host.IndexOf(name);
			if (i < 0) Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
			return i;
		}

		public static void OpenURL(string url)
		{
			// OpenURL only records and prints the link here; Unity hands it to the device to open.
			openedURLs.Add(url);
			Debug.Log("[device] open URL: " + url);
		}

		public static AsyncOperation RequestUserAuthorization(UserAuthorization mode)
		{
			Debug.Log("[device] asks the user for " + mode + " access: " + (userGrants ? "granted" : "denied"));
			if (userGrants) granted.Add(mode);
			// The operation is done at once here and the answer comes from userGrants, with no
			// prompt shown; in Unity the user answers a dialog and the operation finishes later.
			return new AsyncOperation { isDone = true };
		}
		public static bool HasUserAuthorization(UserAuthorization mode) { return granted.Contains(mode); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string loadedFrom;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.json"); } }
		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null || loadedFrom != FilePath)
				{
					loadedFrom = FilePath;
					values = File.Exists(loadedFrom)
						? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(loadedFrom))
						: new Dictionary<string, string>();
				}
				return values;
			}
		}
		/// <summary>
		/// Every Set writes the whole file to disk at once in this stub; Unity keeps PlayerPrefs
		/// changes in memory until Save is called or the application quits.
		/// </summary>
		static void Set(string key, string value) { Values[key] = value; Save(); }
		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
		}
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
		public static void DeleteAll() { Values.Clear(); Save(); }
		public static void SetString(string key, string value) { Set(key, "s" + value); }
		public static void SetInt(string key, int value) { Set(key, "i" + value); }
		public static void SetFloat(string key, float value) { Set(key, "f" + value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
		public static string GetString(string key) { return GetString(key, string.Empty); }
		public static string GetString(string key, string defaultValue)
		{
			string v;
			return Values.TryGetValue(key, out v) && v[0] == 's' ? v.Substring(1) : defaultValue;
		}
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			string v;
			return Values.TryGetValue(key, out v) && v[0] == 'i' ? int.Parse(v.Substring(1)) : defaultValue;
		}
		public static float GetFloat(string key)
		{
			string v;
			return Values.TryGetValue(key, out v) && v[0] == 'f' ? float.Parse(v.Substring(1), System.Globalization.CultureInfo.InvariantCulture) : 0f;
		}
	}

	public static class Resources
	{
		static Dictionary<string, Object> assets = new Dictionary<string, Object>();
		/// <summary>Host: puts an asset in the Resources folder under a path.</summary>
		public static void Add(string path, Object asset)
		{
			if (asset is GameObject go) Host.Asset(go);
			assets[path] = asset;
		}
		internal static bool Holds(Object o) { return assets.ContainsValue(o); }
		public static Object Load(string path)
		{
			Object o;
			return assets.TryGetValue(path, out o) ? o : null;
		}
		public static Object Load(string path, Type systemTypeInstance)
		{
			Object o = Load(path);
			return systemTypeInstance.IsInstanceOfType(o) ? o : null;
		}
		/// <summary>
		/// The operation is already done when it is returned; in Unity, unloading runs
		/// asynchronously and isDone turns true later.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { GC.Collect(); return new AsyncOperation { isDone = true }; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message)
		{
			Host.Errors.Add(message?.ToString());
			Console.WriteLine("Error: " + message);
		}
	}
}
