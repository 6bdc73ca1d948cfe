/*
 * Speaks a letter or an object when it is tapped. Start names the first entries of audioList after
 * the letters a to z, and Update matches the tapped collider's name against those letters wrapped
 * in front_prefix and back_prefix, and against audioObjectList. The clip comes from the Indonesian
 * or English array at the same index, chosen by LanguageSetting.language, and the default clip is
 * put back once it finishes. A new sound starts only when none is playing.
 */
using UnityEngine;
using System.Collections;

public class MengenalHuruf : MonoBehaviour {
	private string alphabet = "abcdefghijklmnopqrstuvwxyz";
	public Camera mainCamera;
	public AudioClip audioClipDefault;
	public AudioClip[] audioIndo;
	public AudioClip[] audioEnglish;
	public AudioList[] audioList;

	private char[] listAlphabet;
	public string language;
	public string front_prefix;
	public string back_prefix;
	public AudioList[] audioObjectListIndo;
	public AudioList[] audioObjectListEnglish;
	public AudioList[] audioObjectList;

	[System.Serializable]
	public class AudioList {
		public string name;
		public AudioClip audio;
	}

	// Use this for initialization
	void Start () {
		char[] listAlphabet = alphabet.ToCharArray();
		for(int i=0;i<audioIndo.Length;i++) {
			// audioList needs at least as many entries as audioIndo, and audioIndo at most 26,
			// because index i is used in all three arrays.
			audioList[i].name = ""+listAlphabet[i];
			audioList[i].audio = audioIndo[i];
		}
		audioObjectList = audioObjectListIndo;
	}
	
	// Update is called once per frame
	void Update () {
		RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
		
		if (hit.collider != null) {
			if(Input.GetMouseButtonUp(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended)) {
				// Colliders whose name contains button are ignored here.
				if(!hit.collider.gameObject.name.Contains("button")) {
					for(int i=0;i<audioList.Length;i++) {
						// Example: entry 2 is named c, so an object named front_prefix + c +
						// back_prefix plays audioIndo[2] or audioEnglish[2]. Entries with no clip
						// are skipped.
						if(hit.collider.gameObject.name.Equals(front_prefix+audioList[i].name+back_prefix)&&audioList[i].audio!=null) {
							if(!audio.isPlaying) {
								if(LanguageSetting.language.Equals("Indonesia")) {
									audio.clip = audioIndo[i];
								} else {
									audio.clip = audioEnglish[i];
								}
								StartCoroutine(Animate(hit.collider.gameObject.transform, 0.1f, 0.15f));
								// The coroutine calls audio.Play before its first yield, so
								// isPlaying turns true at once and blocks any further match in
								// this frame.
								StartCoroutine(playSoundThenSetDefault());
							}
						}
					}
					for(int i=0;i<audioObjectList.Length;i++) {
						// Names come from audioObjectList, which Start sets to the Indonesian
						// list, and the clip is taken from the Indonesian or English list at the
						// same index, so both lists must keep the same order.
						if(hit.collider.gameObject.name.Equals(audioObjectList[i].name)) {
							if(!audio.isPlaying) {
								Debug.Log("speak "+audioObjectList[i].name);
								if(LanguageSetting.language.Equals("Indonesia")) {
									audio.clip = audioObjectListIndo[i].audio;
								} else {
									audio.clip = audioObjectListEnglish[i].audio;
								}
								StartCoroutine(Animate(hit.collider.gameObject.transform, 0.1f, 0.15f));
								StartCoroutine(playSoundThenSetDefault());
							}
						}
					}
				}
			}
		}
	}
	void OnGUI() {
		// The language label is drawn only in scenes whose name contains alphabet, after
		// GUIScale.ResizeGUI runs.
		if(Application.loadedLevelName.Contains("alphabet")) {
			GUIScale.ResizeGUI();
			GUIStyle defaultstyle=new GUIStyle();
			defaultstyle.alignment=TextAnchor.MiddleCenter;
			defaultstyle.normal.textColor=Color.white;
			defaultstyle.fontSize=30;
			GUI.Label(new Rect(980,80,150,20), "Language: "+LanguageSetting.language , defaultstyle);
		}
	}
	IEnumerator playSoundThenSetDefault() {
		audio.Play();
		yield return new WaitForSeconds(audio.clip.length);
		audio.clip = audioClipDefault;
	}
	
	IEnumerator Animate(Transform button, float scaleFactor, float time) {
		Vector3 originalScale = button.localScale;
		float rate = 1.0f / time;
		float t = 0.0f;
		float deg = 0f;
		
		while (t < 1.0f)
		{
			t += Time.deltaTime * rate;
			button.localScale = originalScale + originalScale * (scaleFactor * Mathf.Sin(deg*Mathf.Deg2Rad));
			deg = 180f * t;
			
			
			yield return new WaitForEndOfFrame();
		}
		button.localScale = originalScale;
	}
}
