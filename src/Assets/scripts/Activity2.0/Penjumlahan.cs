/*
 * Plays a timed addition animation. The first group of fruits pops in one by one and is counted,
 * then a plus sound plays. The second group pops in, an equals sound plays, and then the answer
 * group pops in. playAnimation caches the three groups on the first run, resets the counters and
 * gives every fruit a whole-second slot. Update switches currentGameobjectFruit and the target
 * counter when (int)Time.time reaches a group's start, and grows the fruits whose slot is current.
 * OnDisable clears the flags, so enabling the object again replays the sequence.
 */
using UnityEngine;
using System.Collections;
using System;

public class Penjumlahan : MonoBehaviour {

	public GameObject gameobjectAngka1;
	public GameObject gameobjectAngka2;
	public GameObject gameobjectJawaban;
	public Fruit[] currentGameobjectFruit;
	private GameObject gameobjectCounter;

	/// <summary>
	/// startMoving is the whole second at which the fruit grows, and originalScale is the size it
	/// grows back to.
	/// </summary>
	[Serializable]
	public class Fruit {
		public string spriteName;
		public GameObject sprites;
		public float startMoving;
		public Vector3 originalScale;
	}

	public Sprite[] spritesCounter;
	public AudioClip[] audioNumberList;
	public AudioClip[] audioNumberEnglish;

	public Fruit[] fruit_1;
	public Fruit[] fruit_2;
	public Fruit[] fruit_jawaban;

	private float x;
	private float y;
	private float z;

	private int fruit1_start;
	public AudioClip audioClipPlus;
	public AudioClip audioClipPlusEnglish;
	public AudioClip audioClipEquals;
	public AudioClip audioClipEqualsEnglish;
	public AudioClip audioClipDefault;

	private int plus_start;
	private int fruit2_start;
	private int equals_start;
	private int fruit_jawaban_start;

	private SpriteRenderer spriteRenderer;

	private bool isFirstLaunch = true;

	private int tempTime;

	private bool animateStart = false;
	private bool gameobjectHasStarted;
	private bool gameobjectHasLoaded;

	private bool plus_sound_completed;
	private bool equals_sound_completed;

	// Use this for initialization
	void Start () {
		Application.targetFrameRate = 60;

		if (!LanguageSetting.language.Equals ("Indonesia")) {
			audioNumberList = audioNumberEnglish;
			audioClipPlus = audioClipPlusEnglish;
			audioClipEquals = audioClipEqualsEnglish;
		}
	}
	
	/// <summary>
	/// Clearing gameobjectHasStarted makes the next active Update reschedule everything, and
	/// clearing the sound flags lets the operator sounds play again.
	/// </summary>
	void OnDisable() {
		animateStart = false;
		gameobjectHasStarted = false;
		plus_sound_completed = false;
		equals_sound_completed = false;
	}

	// Update is called once per frame
	void Update () {
		if (gameObject.activeInHierarchy && !gameobjectHasStarted) {
			playAnimation();
		}

		if (animateStart) {
			// The first group keeps the counter the reset left, counter_angka_1. Only one branch
			// runs per frame, and the sound flags limit each operator sound to one play per run.
			if ((int)Time.time == fruit1_start) {
				currentGameobjectFruit = fruit_1;

			} else if ((int)Time.time == fruit2_start) {
				currentGameobjectFruit = fruit_2;
				gameobjectCounter =	GameObject.Find("counter_angka_2");

			} else if ((int)Time.time == fruit_jawaban_start) {
				currentGameobjectFruit = fruit_jawaban;
				gameobjectCounter =	GameObject.Find("counter_jawaban");
			} else if ((int)Time.time == plus_start && !plus_sound_completed) {
				audio.clip = audioClipPlus;

				StartCoroutine(playSoundThenSetDefault());
				plus_sound_completed=true;
			} else if ((int)Time.time == equals_start && !equals_sound_completed) {
				audio.clip = audioClipEquals;

				StartCoroutine(playSoundThenSetDefault());
				equals_sound_completed = true;
			}


			for (int i = 0; i<currentGameobjectFruit.Length; i++) {
				// A fruit grows during the second before its slot and during the slot itself, by
				// 0.015 per frame while its x scale is below the original.
				if (currentGameobjectFruit [i].startMoving == (int)Time.time || currentGameobjectFruit [i].startMoving == (int)Time.time+1) {

					if (currentGameobjectFruit [i].sprites.transform.localScale.x < currentGameobjectFruit [i].originalScale.x) {
						currentGameobjectFruit [i].sprites.transform.localScale += new Vector3 (0.015f, 0.015f, 0f);
						// Rounded to two decimals, the x scale equals 0.03 on the second step from
						// zero. That is when fruit i speaks audioNumberList[i] and shows counter
						// sprite i+1.
						if ((Mathf.Round (currentGameobjectFruit [i].sprites.transform.localScale.x * 100) / 100) == 0.03f) {
							audio.clip = audioNumberList [i];

							StartCoroutine (playSoundThenSetDefault ());
							actionCounter ("counting", i+1);
						}
					}
						
				}
			}
		}
	}

	/// <summary>
	/// Each group's fruits are children named "1", "2", ... of angka_1, angka_2 and jawaban, with
	/// their starting scale recorded.
	/// </summary>
	void initiateGameobject() {
		gameobjectAngka1 = GameObject.Find ("angka_1");
		gameobjectAngka2 = GameObject.Find ("angka_2");
		gameobjectJawaban = GameObject.Find ("jawaban");
		actionCounter ("reset", 0);

		currentGameobjectFruit = fruit_1;
		for (int i = 0; i<fruit_1.Length; i++) {
			fruit_1 [i].spriteName = (i+1).ToString ();
			fruit_1 [i].sprites = gameobjectAngka1.transform.Find (fruit_1[i].spriteName).gameObject;
			fruit_1 [i].originalScale = fruit_1[i].sprites.transform.localScale;
		}

		for (int i = 0; i<fruit_2.Length; i++) {
			fruit_2 [i].spriteName = (i+1).ToString ();
			fruit_2 [i].sprites = gameobjectAngka2.transform.Find (fruit_2[i].spriteName).gameObject;
			fruit_2 [i].originalScale = fruit_2[i].sprites.transform.localScale;
		}

		for (int i = 0; i<fruit_jawaban.Length; i++) {
			fruit_jawaban [i].spriteName = (i+1).ToString ();
			fruit_jawaban [i].sprites = gameobjectJawaban.transform.Find (fruit_jawaban[i].spriteName).gameObject;
			fruit_jawaban [i].originalScale = fruit_jawaban[i].sprites.transform.localScale;
		}
	}

	/// <summary>
	/// Example with fruit_1 of 2, fruit_2 of 1 and fruit_jawaban of 3, starting from (int)Time.time
	/// T: fruit_1 at T+2 and T+4, plus at T+5, fruit_2 at T+6, equals at T+7, and answer fruits at
	/// T+9, T+11 and T+12.
	/// </summary>
	void initiateFruitTimePosition() {
		tempTime = (int)Time.time + 2;
		fruit1_start = tempTime;

		for (int i = 0; i<fruit_1.Length; i++) {
			fruit_1 [i].startMoving = tempTime;
			fruit_1[i].sprites.transform.localScale = new Vector3(0f,0f,0.8898027f);
			// A group of one fruit takes this last-fruit branch, so it is followed by one second
			// rather than two.
			if (i == (fruit_1.Length - 1)) {
				if (i == 0) {
					tempTime = tempTime + 1;
				} else {
					tempTime = tempTime + 1;
				}
			} else if (i == 0) {
				// delay 2 detik 
				tempTime = tempTime + 2;
			} else {
				tempTime = tempTime + 1;
			}
		}
		plus_start = tempTime;
		tempTime++;

		fruit2_start = tempTime;
		for (int i = 0; i<fruit_2.Length; i++) {
			fruit_2 [i].startMoving = tempTime;
			fruit_2[i].sprites.transform.localScale = new Vector3(0f,0f,0.8898027f);
			if (i == (fruit_2.Length - 1)) {
				if (fruit_2.Length == 1) {
					tempTime = tempTime + 1;
				} else {
					tempTime = tempTime + 1;
				}
			} else if (i == 0) {
				// delay 2 detik 
				tempTime = tempTime + 2;
			} else {
				tempTime = tempTime + 1;
			}
		}

		equals_start = tempTime;
		// Two seconds separate the equals sound from the answer group.
		tempTime += 2;

		fruit_jawaban_start = tempTime;
		for (int i = 0; i<fruit_jawaban.Length; i++) {
			fruit_jawaban [i].startMoving = tempTime;
			fruit_jawaban[i].sprites.transform.localScale = new Vector3(0f,0f,0.8898027f);
			if (i == (fruit_jawaban.Length - 1)) {
				if (fruit_jawaban.Length == 1) {
					tempTime = tempTime + 1;
				} else {
					tempTime = tempTime + 1;
				}
			} else if (i == 0) {
				// delay 2 detik 
				tempTime = tempTime + 2;
			} else {
				tempTime = tempTime + 1;
			}
		}
	
	}

	/// <summary>
	/// reset shows sprite 0 on all three counters and then points gameobjectCounter at
	/// counter_angka_1. counting writes spritesCounter[number] to whichever counter is current.
	/// </summary>
	void actionCounter(string action, int number) {
		if(action.Equals("reset")) {
			var counterName = new string[] {"counter_angka_1", "counter_angka_2", "counter_jawaban"};
			for(int i=0; i<counterName.Length; i++) {
				gameobjectCounter =	GameObject.Find(counterName[i]);
				spriteRenderer = gameobjectCounter.GetComponent<SpriteRenderer>();
				spriteRenderer.sprite = spritesCounter[0];
			}
			gameobjectCounter =	GameObject.Find("counter_angka_1");
		} else if (action.Equals("counting")) {
			spriteRenderer = gameobjectCounter.GetComponent<SpriteRenderer>();

			spriteRenderer.sprite = spritesCounter[number];
		}
	}

	/// <summary>
	/// Caching runs once; later runs only reset the counters before scheduling again.
	/// </summary>
	void playAnimation() {
		if (!gameobjectHasLoaded) {
			initiateGameobject();
			gameobjectHasLoaded = true;
		} else {
			actionCounter ("reset", 0);
		}

		initiateFruitTimePosition();
		gameobjectHasStarted = true;
		animateStart = true;
	}

	IEnumerator playSoundThenSetDefault() {
		audio.Play();
		yield return new WaitForSeconds(audio.clip.length);
		audio.clip = audioClipDefault;
	}

	/// <summary>
	/// Behaves the same as playSoundThenSetDefault.
	/// </summary>
	IEnumerator playSoundThenNextStates() {
		audio.Play();
		yield return new WaitForSeconds(audio.clip.length);
		audio.clip = audioClipDefault;
	}
}
