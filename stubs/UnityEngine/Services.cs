// Stand-in for Unity: input, the application, time, the screen, the log, resources, coroutine waits and GUI labels.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public enum KeyCode {
		Escape
	}

	public enum TouchPhase {
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch {
		public TouchPhase phase;
	}

	// A mouse only: Engine.Click moves it and presses its left button, Engine.Press a key.
	public static class Input {
		internal static bool buttonDown;
		internal static bool buttonHeld;
		internal static bool buttonUp;
		internal static KeyCode? keyDown;

		public static Vector3 mousePosition { get; internal set; }
		public static int touchCount { get { return 0; } }

		public static bool GetMouseButtonDown(int button) {
			return button == 0 && buttonDown;
		}

		public static bool GetMouseButton(int button) {
			return button == 0 && buttonHeld;
		}

		public static bool GetMouseButtonUp(int button) {
			return button == 0 && buttonUp;
		}

		public static Touch GetTouch(int index) {
			throw new ArgumentOutOfRangeException("index", "no touch: the stand-in has a mouse only");
		}

		public static bool GetKeyDown(KeyCode key) {
			return keyDown == key;
		}
	}

	public static class Application {
		// what the scripts asked for, for the host to read
		public static string openedURL;
		public static bool quitAsked;

		public static string loadedLevelName { get; private set; } = string.Empty;
		public static int targetFrameRate { get; set; }

		// Unloads every object of the scene; the host builds the next one.
		public static void LoadLevel(string name) {
			loadedLevelName = name;
			Engine.Unload();
		}

		public static void Quit() {
			quitAsked = true;
		}

		public static void OpenURL(string url) {
			openedURL = url;
		}
	}

	public static class Time {
		public static float time { get { return (float)(Engine.frames / 60.0); } }
		public static float deltaTime { get { return 1f / 60f; } }
	}

	public static class Screen {
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 800;
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public static class Resources {
		// One object a file directly in Resources/path beside the program, named by the file, in ordinal order.
		public static T[] LoadAll<T>(string path) where T : Object, new() {
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (!Directory.Exists(folder)) return new T[0];
			List<string> names = new List<string>();
			foreach (string file in Directory.GetFiles(folder)) {
				names.Add(Path.GetFileNameWithoutExtension(file));
			}
			names.Sort(StringComparer.Ordinal);
			T[] loaded = new T[names.Count];
			for (int i = 0; i < names.Count; i++) {
				loaded[i] = new T();
				loaded[i].name = names[i];
			}
			return loaded;
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame {
	}

	// Resumes on a later frame: the next one, or the first with Time.time at or past the end of its WaitForSeconds.
	public class Coroutine {
		internal MonoBehaviour owner;
		internal bool done;
		private IEnumerator routine;
		private int frame;
		private float until;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) {
			this.owner = owner;
			this.routine = routine;
		}

		internal bool ready { get { return Engine.frames > frame && Time.time >= until; } }

		internal void Step() {
			if (!routine.MoveNext()) {
				done = true;
				return;
			}
			frame = Engine.frames;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			until = wait == null ? 0 : Time.time + wait.seconds;
		}
	}

	public enum TextAnchor {
		MiddleCenter
	}

	public class GUIStyleState {
		public Color textColor;
	}

	public class GUIStyle {
		public int fontSize;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();
		public Font font;
	}

	public static class GUI {
		// the text of each label drawn in this frame, for the host to read
		public static List<string> labels = new List<string>();

		public static Matrix4x4 matrix { get; set; }

		public static void Label(Rect position, string text, GUIStyle style) {
			labels.Add(text);
		}
	}
}
