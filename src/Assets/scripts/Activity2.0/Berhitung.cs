/*
 * Animates a row of counting objects. Tapping the play button plays the loaded clip. Then each
 * object slides right in turn, and as it passes near x = 0 the counter sprite advances and that
 * number is spoken. playSoundThenReplay arms a run: on the first play it fills each object's start
 * data, and on later plays it restores that data. Update does the per-frame movement while
 * animateStart is set. The benda entries hold the shared state that both setup methods and Update
 * read and write.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Globalization;

public class Berhitung : MonoBehaviour
{
	/// <summary>
	/// Per-object motion data. lastPosition is the x at which sliding stops, and startMoving is a
	/// whole second that gates movement in Update.
	/// </summary>
	[Serializable]
	public class Benda {
		public string spriteName;
		public Vector3 startPosition;
		public float lastPosition;
		public float currentPosition;
		public float startMoving; 
	}

	public Benda[] benda;
	public AudioClip[] audioNumberList;
	public AudioClip[] audioNumberListEnglish;
	public Sprite[] spritesCounter;
	public GameObject[] gameobjectBenda;
	private int[] index = {1,2,3};
	private float iterasi = 0.01f;
	private SpriteRenderer spriteRenderer;
	private GameObject temp;
	private GameObject gameobjectCounter;
	private int timeStartTranslation;
	private bool firstLaunch = true;
	public Sprite buttonPlay;
	public AudioClip audioClipDefault;
	private bool animateStart = false;
	private bool animateStillPlaying = false;

	// Use this for initialization
	void Start () {
		Application.targetFrameRate = 60;
		// The swap happens once here, so the number clips follow whatever language was set when
		// the component started.
		if(!LanguageSetting.language.Equals("Indonesia")) {
			audioNumberList = audioNumberListEnglish;
		}
		gameobjectCounter =	GameObject.Find("counter");
	}

	/// <summary>
	/// The firstLaunch guard is needed because resetting indexes gameobjectBenda, which exists only
	/// after the first play. Later disables put the counter and the objects back, so re-enabling
	/// starts clean.
	/// </summary>
	void OnDisable() {
		if(!firstLaunch) {
			actionCounter("reset",0);
			resetObjectPositionAndTimeAnimation();
			animateStart = false;
		}
	}

	void OnEnable() {
		// GameObject.Find returns only active objects, so the counter is looked up again each time
		// this component is enabled.
		gameobjectCounter =	GameObject.Find("counter");
	}
		
	// Update is called once per frame
	void Update () {
		// A zero-length 2D raycast works as a point test for the collider under the pointer.
		RaycastHit2D hitInfo = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

		if (hitInfo.collider != null) {
			if (Input.GetMouseButtonUp(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended)) {
				// Only a released tap on an object named like the play button sprite starts a run.
				if(hitInfo.collider.gameObject.name==buttonPlay.name) {
					StartCoroutine(playSoundThenReplay());
				}
			}
		}

		if(animateStart) {
			for(int i=0;i<benda.Length;i++) {
				// An object moves during the second before its slot and during the slot itself.
				// With startMoving 7, it moves while Time.time is from 6 up to, but not including,
				// 8.
				if (benda[i].startMoving == (int)Time.time || benda[i].startMoving == (int)Time.time+1) {
					temp = GameObject.Find(benda[i].spriteName);
					benda[i].currentPosition = temp.transform.position.x;

					// The object slides right at 10 units per second until it passes lastPosition.
					if (benda[i].currentPosition <= benda[i].lastPosition) {
						temp.transform.Translate(Vector3.right * (Time.deltaTime*10));

						// Counting fires while x, rounded to one decimal, reads 0.0 to 0.3. Object
						// i shows counter sprite i+1 and speaks audioNumberList[i].
						if(benda[i].currentPosition.ToString("F1", CultureInfo.InvariantCulture).Equals("0.0") ||
							benda[i].currentPosition.ToString("F1", CultureInfo.InvariantCulture).Equals("0.1") ||
							benda[i].currentPosition.ToString("F1", CultureInfo.InvariantCulture).Equals("0.2") ||
							benda[i].currentPosition.ToString("F1", CultureInfo.InvariantCulture).Equals("0.3")) {

								gameobjectCounter =	GameObject.Find("counter");
								actionCounter("counting",i+1);
								audio.clip = audioNumberList[i];
								StartCoroutine(playSoundThenSetDefault());
								Debug.Log("count: "+(i+1));
						}

					} else if (i == benda.Length-1) {
						if(benda[i].currentPosition > benda[i].lastPosition-0.1f) {
							animateStart = false;
						}
					}
				}
			}
		}
	}

	// time between animation is 2 seconds
	void initiateObjectPositionAndTimeAnimation() {
		// Slots start two seconds ahead and are two seconds apart. Starting at Time.time 10.4,
		// objects 1, 2 and 3 get slots 12, 14 and 16.
		timeStartTranslation = (int)Time.time+2;
		gameobjectBenda = new GameObject[benda.Length];
		for(int i=0;i<benda.Length;i++) {
			// Objects are found by the names "1", "2", ..., so the scene must use those names.
			benda[i].spriteName = (i+1).ToString();
			temp = GameObject.Find(benda[i].spriteName);
			gameobjectBenda[i] = temp;
			if (benda[i].currentPosition <= benda[i].lastPosition) {
				benda[i].startPosition = temp.transform.position;
				benda[i].currentPosition = benda[i].startPosition.x;
				// The target mirrors the start around zero. A start x of -4 gives a lastPosition
				// of 3.8.
				benda[i].lastPosition = (benda[i].currentPosition*-1)-0.2f;
				benda[i].startMoving = timeStartTranslation;
			}	
			timeStartTranslation += 2;
		}
	}

	public void resetObjectPositionAndTimeAnimation() {
		// On replays the slots are three seconds apart, and the target sits 0.3 past the mirror. A
		// start x of -4 gives 3.7.
		timeStartTranslation = (int)Time.time+2;

		for(int i=0;i<benda.Length;i++) {
			benda[i].currentPosition = benda[i].startPosition.x;
			benda[i].lastPosition = (benda[i].currentPosition*-1)-0.3f;
			benda[i].startMoving = timeStartTranslation;
			gameobjectBenda[i].transform.position = benda[i].startPosition;
			timeStartTranslation += 3;
		}
	}

	/// <summary>
	/// reset shows spritesCounter[0] and counting shows spritesCounter[number], so the array needs
	/// one more entry than there are objects.
	/// </summary>
	void actionCounter(string action, int number) {
		spriteRenderer = gameobjectCounter.GetComponent<SpriteRenderer>();

		if(action.Equals("reset")) {
			spriteRenderer.sprite = spritesCounter[0];
		} else if (action.Equals("counting")) {
			spriteRenderer.sprite = spritesCounter[number];
		}
	}

	/// <summary>
	/// The loaded clip plays first, and the animation is armed only after that clip's length has
	/// passed.
	/// </summary>
	IEnumerator playSoundThenReplay() {
		audio.Play();
		yield return new WaitForSeconds(audio.clip.length);
		actionCounter("reset",0);

		if(firstLaunch) {
			initiateObjectPositionAndTimeAnimation();
			firstLaunch=false;
		} else {
			resetObjectPositionAndTimeAnimation();
		}

		animateStart = true;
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
