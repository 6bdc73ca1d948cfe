using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds objects as a Unity scene would: named as the scripts look for them, with colliders and sound.
static class Scene {
	// Loads a new level (the last test's objects go) with a camera, the game speaking Indonesian, decimals with a dot.
	public static void Open(string level) {
		Application.LoadLevel(level);
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		LanguageSetting.language = "Indonesia";
		// Cleared so a URL or quit asked in the last test is not seen in this one.
		Application.openedURL = null;
		Application.quitAsked = false;
		Screen.width = 1280;
		Screen.height = 800;
		new GameObject("Main Camera").AddComponent<Camera>();
	}

	// Decimals written with a comma from here on, as on an Indonesian device.
	public static void Comma() {
		// InvariantCulture is read-only, so the separator is changed on a copy.
		CultureInfo comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
		comma.NumberFormat.NumberDecimalSeparator = ",";
		CultureInfo.CurrentCulture = comma;
	}

	// An object at (x, y) that can be clicked.
	public static GameObject Button(string name, float x = 0, float y = 0, GameObject parent = null) {
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.position = new Vector3(x, y, 0);
		go.AddComponent<BoxCollider2D>();
		go.AddComponent<SpriteRenderer>();
		return go;
	}

	// A script on an object with an AudioSource (playing "klik"), its fields set before it wakes.
	public static T Script<T>(string name, Action<T> set = null, float x = 0) where T : MonoBehaviour, new() {
		// At y 50, clear of the buttons the tests lay out near the origin.
		GameObject go = Button(name, x, 50);
		// Inactive while components go on, so AddComponent does not wake the script before set
		// fills its fields; turning it on again wakes it with them.
		go.SetActive(false);
		go.AddComponent<AudioSource>().clip = Clip("klik");
		T script = go.AddComponent<T>();
		if (set != null) set(script);
		go.SetActive(true);
		return script;
	}

	// The elements of an array that a scene fills.
	public static T[] New<T>(int count) where T : new() {
		T[] array = new T[count];
		for (int i = 0; i < count; i++) array[i] = new T();
		return array;
	}

	public static AudioClip Clip(string name, float length = 0.2f) {
		AudioClip clip = new AudioClip();
		clip.name = name;
		clip.length = length;
		return clip;
	}

	public static AudioClip[] Clips(params string[] names) {
		return Array.ConvertAll(names, n => Clip(n));
	}

	public static Sprite[] Sprites(params string[] names) {
		return Array.ConvertAll(names, n => { Sprite s = new Sprite(); s.name = n; return s; });
	}

	public static string Sprite(GameObject go) {
		return go.GetComponent<SpriteRenderer>().sprite.name;
	}

	// Runs the frames and gives the clips that started playing, in order.
	public static List<string> Listen(AudioSource audio, float seconds) {
		List<string> said = new List<string>();
		AudioClip last = null;
		// Sixty frames a second, cut down: 0.5 s runs 30 frames, and 0.51 s still runs 30.
		for (int i = (int)(seconds * 60); i > 0; i--) {
			Engine.Frame();
			if (audio.isPlaying && audio.clip != null && audio.clip != last) said.Add(audio.clip.name);
			// Null while silent, so a clip is listed once when it starts, and again only if it
			// restarts after stopping.
			last = audio.isPlaying ? audio.clip : null;
		}
		return said;
	}
}
