// Stand-in for the Unity engine (UnityEngine), with only the members that the game's code calls.
// It renders nothing: each draw, load and Java call is printed, so a run can be read.
// The host (example/ or a test) does the engine's part: it sets Screen, advances Time and clicks with GUI.Click.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public class Object {
		public string name = string.Empty;
	}

	public class MonoBehaviour : Object {
	}

	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(float px, float py) {
			return px >= x && px < x + width && py >= y && py < y + height;
		}

		public override string ToString() {
			return "(" + x + ", " + y + ", " + width + ", " + height + ")";
		}
	}

	public struct Color {
		public float r, g, b, a;
		public static readonly Color white = new Color(1, 1, 1, 1);

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public enum ScaleMode { StretchToFill }

	public class GUIStyleState {
		public Texture2D background;
	}

	public class GUIStyle {
		public GUIStyleState normal = new GUIStyleState();
		public int fontSize;
	}

	public static class GUI {
		public static int depth;
		public static Color color = Color.white;
		public static bool enabled = true;
		// The host's click, as Unity's input event carries it: the first enabled button that holds it uses it
		public static bool clicked;
		public static float clickX, clickY;

		public static void Click(float x, float y) {
			clicked = true;
			clickX = x;
			clickY = y;
		}

		public static void DrawTexture(Rect position, Texture image) {
			DrawTexture(position, image, ScaleMode.StretchToFill);
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) {
			Console.WriteLine("GUI.DrawTexture " + position + " " + Name(image) + " alpha " + color.a);
		}

		public static void Box(Rect position, string text, GUIStyle style) {
			Console.WriteLine("GUI.Box " + position + " " + Name(style.normal.background) + " " + text);
		}

		public static void Label(Rect position, string text, GUIStyle style) {
			Console.WriteLine("GUI.Label " + position + " size " + style.fontSize + " " + text);
		}

		public static bool Button(Rect position, string text, GUIStyle style) {
			Console.WriteLine("GUI.Button " + position + " " + Name(style.normal.background) + (enabled ? string.Empty : " (disabled)"));
			if(!enabled || !clicked || !position.Contains(clickX, clickY))
				return false;
			clicked = false;
			Console.WriteLine("  clicked");
			return true;
		}

		static string Name(Texture image) {
			return image == null ? "(none)" : image.name;
		}
	}

	public static class Screen {
		public static int width, height;
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	// The device's saved preferences, kept in memory for the run
	public static class PlayerPrefs {
		static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key) {
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue) {
			object value;
			return prefs.TryGetValue(key, out value) && value is int ? (int) value : defaultValue;
		}

		public static void SetInt(string key, int value) {
			prefs[key] = value;
		}

		public static void SetString(string key, string value) {
			prefs[key] = value;
		}

		/// <summary>
		/// Does nothing here; Unity writes the preferences to disk.
		/// </summary>
		public static void Save() {
		}
	}

	public static class Resources {
		// Loads the art from Resources/ beside the program (the build copies src/Resources/ there); null when missing
		public static Object Load(string path) {
			// Only .png files are found here; Unity loads any asset type at that path.
			bool found = File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png"));
			Console.WriteLine("Resources.Load " + path + (found ? string.Empty : " (missing)"));
			if(!found)
				return null;
			Texture2D texture = new Texture2D();
			texture.name = path;
			return texture;
		}
	}

	public static class Application {
		public static string loadedLevelName = string.Empty;

		public static void LoadLevel(string name) {
			// Only prints and records the name; Unity loads the scene.
			Console.WriteLine("Application.LoadLevel " + name);
			loadedLevelName = name;
		}
	}

	public static class Mathf {
		public static float Floor(float f) {
			return (float) Math.Floor(f);
		}
	}

	public static class Time {
		public static float realtimeSinceStartup;
	}

	// The Java side of the Android game (its activity and the billing, ad, Baidu and WeChat SDKs behind it):
	// each call is printed; int answers are 0 unless the host sets them in answers. Billing answers nothing,
	// so a purchase stays unpaid.
	public class AndroidJavaObject {
		public static Dictionary<string, int> answers = new Dictionary<string, int>();
		protected string objectName;

		public AndroidJavaObject(string objectName) {
			this.objectName = objectName;
		}

		public void Call(string methodName, params object[] args) {
			Console.WriteLine("Java " + objectName + "." + methodName + "(" + string.Join(", ", args) + ")");
		}

		public T Call<T>(string methodName, params object[] args) {
			Call(methodName, args);
			int answer;
			answers.TryGetValue(methodName, out answer);
			return (T) (object) answer;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className) {
		}

		public T GetStatic<T>(string fieldName) {
			// Gives a new object named after the field; Unity reads the Java static field.
			return (T) (object) new AndroidJavaObject(fieldName);
		}
	}
}
