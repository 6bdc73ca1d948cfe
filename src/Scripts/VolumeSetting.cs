/*
 * Starts the slider at the shared volume, then each frame copies the slider back to it and to
 * AudioListener.
 */
using UnityEngine;
using System.Collections;

public class VolumeSetting : MonoBehaviour {
	public static float volume = 1;

	void Start () {
		GetComponent<UnityEngine.UI.Slider>().value = volume;
	}

	void Update () {
		volume = GetComponent<UnityEngine.UI.Slider>().value;
		AudioListener.volume = volume;
	}
}
