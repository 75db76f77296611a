// Stand-in of the Unity engine's static services: only the members that src/ calls. The example
// sets Input and Time for each frame, applies Application's pending level and clears what GUI drew.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseButtonDown;
		public static List<KeyCode> keysDown = new List<KeyCode>();
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Touch[] touches = new Touch[0];
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseButtonDown;
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
		public static float GetAxis(string name) => axes.TryGetValue(name, out float value) ? value : 0;
	}

	/// <summary>Records what each frame draws; Button is true when the frame's tap falls in its
	/// rectangle, measured from the top left.</summary>
	public static class GUI
	{
		public static GUISkin skin;
		public static int depth;
		public static bool enabled = true;
		public static List<(string kind, string text, Rect rect)> drawn = new List<(string, string, Rect)>();

		public static void Label(Rect position, string text) { drawn.Add(("label", text, position)); }

		public static void DrawTexture(Rect position, Texture2D image) { drawn.Add(("texture", image?.name, position)); }

		public static bool Button(Rect position, string text)
		{
			drawn.Add(("button", text, position));
			// True in the frame of the press itself; Unity's GUI.Button reports a click when the
			// mouse is released.
			return enabled && Input.GetMouseButtonDown(0) && position.Contains(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0));
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 800x480, so Utils maps layout points one to one; Unity reports the real window
		/// size.
		/// </summary>
		public static int width = 800;
		public static int height = 480;
		public static ScreenOrientation orientation;
	}

	public static class Application
	{
		public static int loadedLevel;
		/// <summary>Set by LoadLevel; the example loads it at the end of the frame.</summary>
		public static int? pendingLevel;
		public static void LoadLevel(int index) { pendingLevel = index; }
	}

	public static class Time
	{
		public static float timeSinceLevelLoad;
		public static float deltaTime = 0.1f;
	}

	/// <summary>Saved values, in memory only.</summary>
	public static class PlayerPrefs
	{
		public static SortedDictionary<string, object> values = new SortedDictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object value) && value is int number ? number : defaultValue;
		public static string GetString(string key) => values.TryGetValue(key, out object value) && value is string text ? text : "";
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void Save() { }
		public static void DeleteAll() { values.Clear(); }
	}

	/// <summary>Loads the files under src/Resources that the build copies beside the program.</summary>
	public static class Resources
	{
		public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

		public static Object Load(string path, System.Type type)
		{
			string full = Path.Combine(System.AppContext.BaseDirectory, "Resources", path);
			string folder = Path.GetDirectoryName(full);
			string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(full) + ".*").FirstOrDefault() : null;
			if (file == null)
			{
				return null;
			}
			Object asset = (Object)System.Activator.CreateInstance(type);
			// The name is the whole path, such as Sounds/click; Unity names an asset after its
			// file alone.
			asset.name = path;
			if (asset is Texture2D texture)
			{
				byte[] png = File.ReadAllBytes(file);
				texture.width = System.Buffers.Binary.BinaryPrimitives.ReadInt32BigEndian(new System.ReadOnlySpan<byte>(png, 16, 4));
				texture.height = System.Buffers.Binary.BinaryPrimitives.ReadInt32BigEndian(new System.ReadOnlySpan<byte>(png, 20, 4));
			}
			return asset;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { System.Console.Error.WriteLine(message); }
		public static void LogError(object message) { System.Console.Error.WriteLine(message); }
		/// <summary>
		/// Draws nothing; Unity draws the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public static class Handheld
	{
		public static void Vibrate() { System.Console.Error.WriteLine("vibrate"); }
	}
}
