// Stand-in for Unity: the camera, sound, sprites, 2D colliders, the line renderer and the UI slider and text.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	// Orthographic, size 5: the screen's height spans 10 world units around the camera's position.
	public class Camera : Component {
		public Rect rect { get; set; } = new Rect(0, 0, 1, 1);

		public static Camera main {
			get {
				foreach (GameObject go in Engine.objects) {
					Camera camera = go.GetComponent<Camera>();
					if (camera != null && go.activeInHierarchy) return camera;
				}
				return null;
			}
		}

		private float unitsPerPixel { get { return 5f / (Screen.height / 2f); } }

		public Vector3 ScreenToWorldPoint(Vector3 point) {
			Vector3 centre = transform.position;
			return new Vector3(centre.x + (point.x - Screen.width / 2f) * unitsPerPixel, centre.y + (point.y - Screen.height / 2f) * unitsPerPixel, centre.z + point.z);
		}

		internal Vector3 WorldToScreenPoint(Vector3 point) {
			Vector3 centre = transform.position;
			return new Vector3(Screen.width / 2f + (point.x - centre.x) / unitsPerPixel, Screen.height / 2f + (point.y - centre.y) / unitsPerPixel, point.z - centre.z);
		}
	}

	public class AudioClip : Object {
		public float length { get; set; }
	}

	public static class AudioListener {
		public static float volume { get; set; } = 1f;
	}

	// Play starts the clip now; it plays for the clip's length. No clip, no sound.
	public class AudioSource : Component {
		private float playsUntil;

		public AudioClip clip { get; set; }

		public bool isPlaying { get { return Time.time < playsUntil; } }

		public void Play() {
			if (clip != null) playsUntil = Time.time + clip.length;
		}
	}

	public class Sprite : Object {
	}

	public class Font : Object {
	}

	public class SpriteRenderer : Component {
		public Sprite sprite { get; set; }
	}

	public class Collider2D : Component {
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size { get; set; } = new Vector2(1, 1);
	}

	public struct RaycastHit2D {
		public Collider2D collider;
	}

	public static class Physics2D {
		// A point test: the first active object whose box, scaled as the object is, holds the point.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) {
			RaycastHit2D hit = new RaycastHit2D();
			foreach (GameObject go in Engine.objects) {
				BoxCollider2D box = go.GetComponent<BoxCollider2D>();
				if (box == null || !go.activeInHierarchy) continue;
				Vector3 scale = go.transform.lossyScale;
				Vector3 centre = go.transform.position;
				float halfWidth = Math.Abs(box.size.x * scale.x) / 2f;
				float halfHeight = Math.Abs(box.size.y * scale.y) / 2f;
				if (halfWidth > 0 && halfHeight > 0 && Math.Abs(origin.x - centre.x) <= halfWidth && Math.Abs(origin.y - centre.y) <= halfHeight) {
					hit.collider = box;
					return hit;
				}
			}
			return hit;
		}
	}

	// Keeps the points of its line so that a host can count them.
	public class LineRenderer : Component {
		private List<Vector3> points = new List<Vector3>();

		public int positionCount { get { return points.Count; } }

		public void SetVertexCount(int count) {
			while (points.Count > count) points.RemoveAt(points.Count - 1);
			while (points.Count < count) points.Add(Vector3.zero);
		}

		public void SetPosition(int index, Vector3 position) {
			points[index] = position;
		}
	}
}

namespace UnityEngine.UI {
	public class Slider : MonoBehaviour {
		public float value { get; set; }
	}

	public class Text : MonoBehaviour {
	}
}
