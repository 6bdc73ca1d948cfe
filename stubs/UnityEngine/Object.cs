// Stand-in for Unity: the objects of a scene, their components, and the messages Unity sends to scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		public static Object[] FindObjectsOfType(Type type) {
			List<Object> found = new List<Object>();
			foreach (GameObject go in Engine.objects) {
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.components) {
					if (type.IsInstanceOfType(c)) found.Add(c);
				}
			}
			Object[] array = (Object[])Array.CreateInstance(type, found.Count);
			found.CopyTo(array);
			return array;
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool destroyed;
		private bool activeSelf = true;

		public Transform transform { get; private set; }

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			activeSelf = value;
			Refresh();
		}

		// Awake, OnEnable and OnDisable follow the object's state in the hierarchy, children included.
		internal void Refresh() {
			bool live = activeInHierarchy;
			foreach (Component c in components.ToArray()) {
				MonoBehaviour behaviour = c as MonoBehaviour;
				if (behaviour != null) behaviour.SetLive(live);
			}
			foreach (Transform child in transform.children.ToArray()) {
				child.gameObject.Refresh();
			}
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component c in components) {
				if (c is T) return (T)c;
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null && activeInHierarchy) behaviour.SetLive(true);
			return component;
		}

		public static GameObject Find(string name) {
			foreach (GameObject go in Engine.objects) {
				if (go.name == name && go.activeInHierarchy) return go;
			}
			return null;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {
		private static Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
		internal bool live;
		internal bool started;
		private bool awoken;

		public Coroutine StartCoroutine(IEnumerator routine) {
			Coroutine coroutine = new Coroutine(this, routine);
			coroutine.Step();
			if (!coroutine.done && live) Engine.coroutines.Add(coroutine);
			return coroutine;
		}

		internal void SetLive(bool value) {
			if (live == value) return;
			live = value;
			if (live) {
				if (!awoken) {
					awoken = true;
					Send("Awake");
				}
				Send("OnEnable");
			} else {
				Send("OnDisable");
				foreach (Coroutine c in Engine.coroutines) {
					if (c.owner == this) c.done = true;
				}
			}
		}

		// A message is a method of the script without parameters, private or not, found by its name.
		internal void Send(string message) {
			string key = GetType().FullName + "." + message;
			MethodInfo method;
			if (!messages.TryGetValue(key, out method)) {
				for (Type t = GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType) {
					method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				messages[key] = method;
			}
			if (method != null) method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public class Transform : Component {
		internal List<Transform> children = new List<Transform>();
		private Transform parentTransform;
		private Vector3 localPosition;

		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
		public Quaternion localRotation { get; set; } = Quaternion.identity;

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
		}

		public Vector3 position {
			// Adds the parent's world position to the local one and ignores the parent's rotation
			// and scale, unlike Unity, which applies both.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		internal Vector3 lossyScale {
			get {
				Vector3 scale = parent == null ? new Vector3(1, 1, 1) : parent.lossyScale;
				return new Vector3(scale.x * localScale.x, scale.y * localScale.y, scale.z * localScale.z);
			}
		}

		// As in Unity, the object keeps its place in the world when its parent changes.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = world;
				gameObject.Refresh();
			}
		}

		/// <summary>
		/// Compares only the names of direct children, unlike Unity, which also accepts a
		/// slash-separated path to a deeper child.
		/// </summary>
		public Transform Find(string name) {
			foreach (Transform child in children) {
				if (child.name == name) return child;
			}
			return null;
		}

		public void Translate(Vector3 translation) {
			position = position + translation;
		}

		public void Rotate(Vector3 eulerAngles) {
			localRotation = localRotation * Quaternion.Euler(eulerAngles);
		}
	}
}
