// Stand-in for the game engine's environment: Application (levels, the page bridge, URLs, language,
// platform, data folder), Time, Debug, PlayerPrefs (kept in a file), Screen and Input. The host
// program sets what a device would: screen size, language, pointer, touches and keys.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, OSXWebPlayer, WindowsWebPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }
	public enum SystemLanguage { English, French, German, Spanish, Unknown }
	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }
	public enum ThreadPriority { Low, BelowNormal, Normal, High }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None, Return, Escape, LeftShift, RightShift }

	public static class Application
	{
		public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "atlas");
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static int targetFrameRate = -1;
		public static ThreadPriority backgroundLoadingPriority = ThreadPriority.Normal;

		internal static void Reset()
		{
			targetFrameRate = -1; systemLanguage = SystemLanguage.English; platform = RuntimePlatform.LinuxPlayer;
		}

		public static int loadedLevel { get { return EngineHost.loadedLevel; } }
		public static void LoadLevel(int index) { EngineHost.RequestLevel(index); }
		public static AsyncOperation LoadLevelAsync(string name) { return EngineHost.RequestLevelAsync(name); }
		public static bool CanStreamedLevelBeLoaded(int index) { return EngineHost.HasLevel(index); }

		public static void ExternalCall(string functionName, params object[] args)
		{
			EngineHost.Print("page: ", functionName + "(" + string.Join(", ", args.Select(a => a is string ? "\"" + a + "\"" : a is bool b ? (b ? "true" : "false") : a?.ToString())) + ")");
			EngineHost.externalCall?.Invoke(functionName, args);
		}
		/// <summary>
		/// Only prints the script; Unity would run it as JavaScript in the hosting page.
		/// </summary>
		public static void ExternalEval(string script) { EngineHost.Print("page: eval ", script); }
		/// <summary>
		/// Only prints the address; Unity opens it in a browser.
		/// </summary>
		public static void OpenURL(string url) { EngineHost.Print("url: ", url); }

		/// <summary>Writes what the screen shows as a PNG file (its folder is made when missing).</summary>
		public static void CaptureScreenshot(string filename)
		{
			var shot = new Texture2D(Screen.width, Screen.height);
			shot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filename)));
			File.WriteAllBytes(filename, shot.EncodeToPNG());
			EngineHost.Print("file: ", filename);
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		/// <summary>
		/// Read from the host's frameStep instead of being measured from real elapsed time as in
		/// Unity.
		/// </summary>
		public static float deltaTime { get { return EngineHost.frameStep; } }
	}

	public static class Debug
	{
		public static void Log(object message) { EngineHost.Print("log: ", message?.ToString()); }
		/// <summary>
		/// Errors print with the same prefix as Log, so the output does not tell them apart, unlike
		/// Unity, which logs them at error level.
		/// </summary>
		public static void LogError(object message) { EngineHost.Print("log: ", message?.ToString()); }
	}

	/// <summary>Settings kept in a JSON file in Application.persistentDataPath, written on every change.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, JsonElement> values;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }
		internal static void Reset() { values = null; }

		static Dictionary<string, JsonElement> Values
		{
			get
			{
				if (values == null)
					values = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)) : new Dictionary<string, JsonElement>();
				return values;
			}
		}

		static void Set(string key, object value)
		{
			Values[key] = JsonSerializer.SerializeToElement(value);
			Save();
		}

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
		}

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static int GetInt(string key, int defaultValue = 0)
		{
			return Values.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.Number && v.TryGetInt32(out int i) ? i : defaultValue;
		}
		public static string GetString(string key, string defaultValue = "")
		{
			return Values.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;
		}
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); Save(); }
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
		public static bool showCursor = true;
		internal static void Reset() { width = 1024; height = 768; orientation = ScreenOrientation.LandscapeLeft; showCursor = true; }
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	/// <summary>The pointer (origin bottom-left), its button, touches and keys, as the host sets them for the next frame.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		static bool button, lastButton;
		static Touch[] touchList = new Touch[0];
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		internal static void Reset() { mousePosition = Vector3.zero; button = lastButton = false; touchList = new Touch[0]; keys.Clear(); }
		internal static void EndFrame() { lastButton = button; }

		/// <summary>Host side: where the pointer is and whether its button is held during the next frame.</summary>
		public static void SetMouse(float x, float y, bool held) { mousePosition = new Vector3(x, y, 0); button = held; }
		public static void SetTouches(params Touch[] touches) { touchList = touches; }
		public static void SetKey(KeyCode key, bool held) { if (held) keys.Add(key); else keys.Remove(key); }

		/// <summary>
		/// Only button 0 is tracked, so buttons 1 and 2 always read as not held, whereas Unity
		/// reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButton(int b) { return b == 0 && button; }
		public static bool GetMouseButtonDown(int b) { return b == 0 && button && !lastButton; }
		public static bool GetMouseButtonUp(int b) { return b == 0 && !button && lastButton; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static int touchCount { get { return touchList.Length; } }
		public static Touch[] touches { get { return (Touch[])touchList.Clone(); } }
		public static Touch GetTouch(int index) { return touchList[index]; }
	}
}
