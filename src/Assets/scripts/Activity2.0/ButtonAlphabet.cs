/*
 * Plays a letter sound when a letter object is tapped. Start names the audioList entries after the
 * letters a to z, with a fixed prefix and suffix. Update matches the collider name of a released
 * tap against those names.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;

public class ButtonAlphabet : MonoBehaviour
{
	[Serializable]
	public class AudioList {
		public string name;
		public AudioClip audioName;
	}

	public Camera mainCamera;
	public AudioClip audioClipDefault;

	public string front_prefix;
	public string back_prefix;
	public AudioList[] audioList;

	private char[] listAlphabet;

	private string alphabet = "abcdefghijklmnopqrstuvwxyz";

	// Use this for initialization
	void Start () {
		listAlphabet = alphabet.ToCharArray ();

		// Names are generated only when there are at least 26 entries; otherwise the names set in
		// the inspector stay. With prefix "x_" and suffix "_y", entry 2 is named "x_c_y".
		if (audioList.Length >= alphabet.Length) {
			for (int i = 0; i < alphabet.Length; i++) {
				audioList [i].name = front_prefix + listAlphabet [i].ToString () + back_prefix;
			}
		}
	}

	// Update is called once per frame
	void Update () {
		RaycastHit2D hitInfo = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

		if (hitInfo.collider != null) {
			if (Input.GetMouseButtonUp(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended)) {
				// Colliders whose names contain "button" are ignored. A clip starts only if the
				// entry has one and nothing is playing.
				if(!hitInfo.collider.gameObject.name.Contains("button")) {
					for(int i=0 ; i < audioList.Length ; i++) {
						if(hitInfo.collider.gameObject.name.Equals(audioList[i].name)) {
							Debug.Log(hitInfo.collider.gameObject.name);
							if(audioList[i].audioName != null && !audio.isPlaying) {
								audio.clip = audioList[i].audioName;
								StartCoroutine(playSoundThenSetDefault());
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Once the letter clip's length has elapsed, the default clip is put back.
	/// </summary>
	IEnumerator playSoundThenSetDefault() {
		audio.Play();
		yield return new WaitForSeconds(audio.clip.length);
		audio.clip = audioClipDefault;
	}
}
