/*
 * Speaks a number when its object is tapped. Start names the audioList entries "1", "2", ....
 * Update plays the clip at the matching index from the Indonesian or English array.
 */
using UnityEngine;
using System.Collections;
using System;

public class MengenalAngka : MonoBehaviour
{
	[Serializable]
	public class AudioList {
		public string name;
		public AudioClip audio;
	}
		
	public Camera mainCamera;
	public AudioClip audioClipDefault;
	public AudioClip[] audioIndo;
	public AudioClip[] audioEnglish;

	public AudioList[] audioList;

	private char[] listAlphabet;

	// Use this for initialization
	void Start () {
		// The loop runs over the length of audioIndo, so audioList needs at least that many
		// entries.
		for (int i = 0; i < audioIndo.Length; i++) {
			audioList[i].name = (i + 1).ToString ();
		}
	}
		
	// Update is called once per frame
	void Update () {
		RaycastHit2D hitInfo = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

		if (hitInfo.collider != null) {
			if (Input.GetMouseButtonUp(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended)) {
				if(!hitInfo.collider.gameObject.name.Contains("button")) {
					for(int i=0 ; i < audioList.Length ; i++) {
						if(hitInfo.collider.gameObject.name.Equals(audioList[i].name)) {
							Debug.Log(hitInfo.collider.gameObject.name);

							if(!audio.isPlaying) {
								// The language is checked on every tap, so a change applies at
								// once. audioEnglish must cover the same indices as audioIndo.
								if (!LanguageSetting.language.Equals ("Indonesia")) {
									audio.clip = audioEnglish [i];
								}
								else {
									audio.clip = audioIndo [i];
								}
								StartCoroutine (playSoundThenSetDefault ());
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Once the number clip's length has elapsed, the default clip is put back.
	/// </summary>
	IEnumerator playSoundThenSetDefault() {
		audio.Play();
		yield return new WaitForSeconds(audio.clip.length);
		audio.clip = audioClipDefault;
	}
}
