// Stand-in for Unity: the host's part, the frame loop that sends the scripts their messages, and a mouse.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static int frames;

		// One frame: Start, Update, OnMouseOver on the object under the mouse, coroutines, OnGUI.
		public static void Frame() {
			frames++;
			List<MonoBehaviour> behaviours = Live();
			foreach (MonoBehaviour b in behaviours) {
				if (b.live && !b.started) {
					b.started = true;
					b.Send("Start");
				}
			}
			foreach (MonoBehaviour b in behaviours) {
				if (b.live) b.Send("Update");
			}
			Camera camera = Camera.main;
			if (camera != null) {
				Collider2D over = Physics2D.Raycast(camera.ScreenToWorldPoint(Input.mousePosition), Vector2.zero).collider;
				if (over != null) {
					foreach (Component c in over.gameObject.components.ToArray()) {
						MonoBehaviour b = c as MonoBehaviour;
						if (b != null && b.live) b.Send("OnMouseOver");
					}
				}
			}
			foreach (Coroutine c in coroutines.ToArray()) {
				if (!c.done && c.ready) c.Step();
			}
			coroutines.RemoveAll(c => c.done);
			GUI.labels.Clear();
			foreach (MonoBehaviour b in Live()) {
				if (b.live) b.Send("OnGUI");
			}
			Input.buttonDown = false;
			Input.buttonUp = false;
			Input.keyDown = null;
		}

		// Frames until that much game time has passed.
		public static void Run(float seconds) {
			for (int i = (int)Math.Round(seconds * 60); i > 0; i--) Frame();
		}

		// The mouse over the object, the left button pressed in one frame and released in the next.
		public static void Click(GameObject target) {
			Input.mousePosition = Camera.main.WorldToScreenPoint(target.transform.position);
			Input.buttonDown = true;
			Input.buttonHeld = true;
			Frame();
			Input.buttonHeld = false;
			Input.buttonUp = true;
			Frame();
		}

		// The key is down in the next frame.
		public static void Press(KeyCode key) {
			Input.keyDown = key;
		}

		internal static void Unload() {
			GameObject[] unloading = objects.ToArray();
			foreach (GameObject go in unloading) go.destroyed = true;
			foreach (GameObject go in unloading) go.Refresh();
			objects.Clear();
			coroutines.Clear();
		}

		private static List<MonoBehaviour> Live() {
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject go in objects) {
				foreach (Component c in go.components) {
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && b.live) live.Add(b);
				}
			}
			return live;
		}
	}
}
