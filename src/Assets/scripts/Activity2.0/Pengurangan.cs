/*
 * Plays a timed subtraction animation. All fruits pop in and are counted, then a minus sound
 * plays. The last pengurangan fruits slide away and are counted, then an equals sound plays.
 * Finally the remaining fruits slide across and are counted as the answer. On the first frame the
 * object is active, playAnimation caches the fruits, resets the counters and schedules every step
 * in whole seconds. Update compares (int)Time.time with those seconds to switch state and move
 * each fruit. Counting writes to whichever counter gameobjectCounter points at, so each state
 * switch also retargets that field.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Globalization;

public class Pengurangan : MonoBehaviour {

	public GameObject gameobjectFruit;
	public GameObject gameobjectAngka2;
	public GameObject gameobjectJawaban;
	public Fruit[] currentGameobjectFruit;
	private GameObject gameobjectCounter;

	public Sprite[] spritesCounter;
	public AudioClip[] audioNumberList;
	public AudioClip[] audioNumberListEnglish;

	public Fruit[] fruit;

	public int pengurangan;
	public int hasil;

	/// <summary>
	/// Per-fruit data. The three time fields are whole seconds that gate each phase, and the two
	/// position fields are the x values at which the fruit's slides stop.
	/// </summary>
	[Serializable]
	public class Fruit {
		public string spriteName;
		public GameObject sprites;
		public Vector3 originalScale;
		public Vector3 originalPosition;
		public float timeHitungAwal;
		public float timeProsesPengurangan;
		public float timeProsesHitungHasil;
		public float penguranganPosition;
		public float hasilPosition;
		public float currentPosition;
	}

	[Serializable]
	public enum State
	{
		hitung_awal,
		pengurangan,
		hitung_hasil
	}

	public State currentState;

	private float x;
	private float y;
	private float z;

	private int time_hitung_awal_start;

	public AudioClip audioClipSubstract;
	public AudioClip audioClipSubstractEnglish;
	public AudioClip audioClipEquals;
	public AudioClip audioClipEqualsEnglish;
	public AudioClip audioClipDefault;

	private int substract_start;
	private int time_pengurangan_start;
	private int equals_start;
	private int time_hitung_jawaban_start;

	private SpriteRenderer spriteRenderer;

	private bool isFirstLaunch = true;

	private int tempTime;

	private bool animateStart = false;
	private bool gameobjectHasStarted;
	private bool gameobjectHasLoaded;

	private bool substract_sound_completed;
	private bool equals_sound_completed;

	// Use this for initialization
	void Start () {
		Application.targetFrameRate = 60;

		if (!LanguageSetting.language.Equals("Indonesia")) {
			audioNumberList = audioNumberListEnglish;
			audioClipSubstract = audioClipSubstractEnglish;
			audioClipEquals = audioClipEqualsEnglish;
		}

		// The number of fruits left after subtraction: 5 fruits minus 2 gives 3.
		hasil = fruit.Length-pengurangan;
	}
	
	/// <summary>
	/// Clearing gameobjectHasStarted makes the first Update after re-enabling call playAnimation
	/// again. Clearing the sound flags lets the minus and equals sounds play once more.
	/// </summary>
	void OnDisable() {
		animateStart = false;
		gameobjectHasStarted = false;
		substract_sound_completed = false;
		equals_sound_completed = false;
	}

	// Update is called once per frame
	void Update () {
		if (gameObject.activeInHierarchy && !gameobjectHasStarted) {
			playAnimation();
		}

		if (animateStart) {

			// Only one branch runs per frame, checked in this order. State changes repeat on every
			// frame of their second, while the flags hold each of the two sounds to one play per
			// run.
			if ((int)Time.time == time_hitung_awal_start) {
				currentGameobjectFruit = fruit;
				currentState = State.hitung_awal;
				gameobjectCounter =	GameObject.Find("counter_angka_1");

			} else if ((int)Time.time == time_pengurangan_start) {
				currentState = State.pengurangan;
				gameobjectCounter = GameObject.Find("counter_angka_2");

			} else if ((int)Time.time == time_hitung_jawaban_start) {
				gameobjectCounter =	GameObject.Find("counter_jawaban");
				currentState = State.hitung_hasil;
			} else if ((int)Time.time == substract_start && !substract_sound_completed) {
				audio.clip = audioClipSubstract;

				StartCoroutine(playSoundThenSetDefault());
				substract_sound_completed = true;
			} else if ((int)Time.time == equals_start && !equals_sound_completed) {
				audio.clip = audioClipEquals;

				StartCoroutine(playSoundThenSetDefault());
				equals_sound_completed = true;
			}


			if (currentState == State.hitung_awal) {
				for (int i = 0; i < currentGameobjectFruit.Length; i++) {
					// A fruit grows during the second before its slot and during the slot itself,
					// by 0.015 per frame, until it reaches its original x and y scale.
					if (currentGameobjectFruit [i].timeHitungAwal == (int)Time.time || currentGameobjectFruit [i].timeHitungAwal == (int)Time.time+1) {

						if (currentGameobjectFruit [i].sprites.transform.localScale.x < currentGameobjectFruit [i].originalScale.x) {
							if (currentGameobjectFruit [i].sprites.transform.localScale.y < currentGameobjectFruit [i].originalScale.y) {
								currentGameobjectFruit [i].sprites.transform.localScale += new Vector3 (0.015f, 0.015f, 0f);

								// Starting from zero, the scale rounds to 0.03 on the second
								// growth step. That is when fruit i speaks audioNumberList[i] and
								// shows counter sprite i+1.
								if ((Mathf.Round (currentGameobjectFruit [i].sprites.transform.localScale.x * 100) / 100) == 0.03f) {
									audio.clip = audioNumberList [i];

									StartCoroutine (playSoundThenSetDefault ());
									actionCounter ("counting", i+1);
								}
							}
						}
					}
				}
			} else if (currentState == State.pengurangan) {
				GameObject tempGame;

				// j walks from the last fruit down to index fruit.Length - pengurangan while k
				// counts up from 0, so removed fruits are counted from the end. With 5 fruits and
				// pengurangan 2, fruit 4 counts 1 and fruit 3 counts 2.
				int j = (fruit.Length-1);
				int k = 0;

				while(j > (fruit.Length-pengurangan-1)) {
					if(fruit[j].timeProsesPengurangan == (int)Time.time || fruit[j].timeProsesPengurangan == (int)Time.time+1) {
						
						tempGame = GameObject.Find(fruit[j].spriteName);
						fruit[j].currentPosition = tempGame.transform.position.x;

						if (fruit[j].currentPosition <= fruit[j].penguranganPosition) {
							// The fruit slides right at 15 units per second until it passes
							// penguranganPosition. The count fires when the truncated x equals the
							// truncated target minus 2.
							tempGame.transform.Translate(Vector3.right * (Time.deltaTime*15));

							if(((int) fruit[j].currentPosition ) == ((int) (fruit[j].penguranganPosition-2))) {
								actionCounter("counting",k+1);
								audio.clip = audioNumberList[k];
								StartCoroutine(playSoundThenSetDefault());
							}
						}
					}

					j--;
					k++;
				}
			} 
			else if (currentState == State.hitung_hasil) {
				GameObject tempGame;

				// Only the first fruit.Length - pengurangan fruits, the ones that stayed, move in
				// this phase, each counted as i+1.
				for (int i = 0; i<(fruit.Length-pengurangan); i++) {
					if(fruit[i].timeProsesHitungHasil == (int)Time.time || fruit[i].timeProsesHitungHasil == (int)Time.time+1) {

						tempGame = GameObject.Find(fruit[i].spriteName);
						fruit[i].currentPosition = tempGame.transform.position.x;

						if (fruit[i].currentPosition <= fruit[i].hasilPosition) {
							tempGame.transform.Translate(Vector3.right * (Time.deltaTime*15));

							if(((int) fruit[i].currentPosition ) == ((int) (fruit[i].hasilPosition-2))) {
								actionCounter("counting",i+1);

								audio.clip = audioNumberList[i];

								StartCoroutine(playSoundThenSetDefault());
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Caches each child of "buah" by the names "1", "2", ..., and records its scale and position
	/// as the originals that every replay restores.
	/// </summary>
	void initiateGameobject() {
		gameobjectFruit = GameObject.Find ("buah");
		actionCounter ("reset", 0);

		currentGameobjectFruit = fruit;
		for (int i = 0; i<fruit.Length; i++) {
			fruit [i].spriteName = (i+1).ToString ();
			fruit [i].sprites = gameobjectFruit.transform.Find (fruit[i].spriteName).gameObject;
			fruit [i].originalScale = fruit[i].sprites.transform.localScale;
			fruit [i].originalPosition = fruit[i].sprites.transform.position;
			fruit [i].currentPosition = fruit [i].originalPosition.x;
		}
	}

	/// <summary>
	/// Schedules every step from two seconds ahead. Example with 5 fruits, pengurangan 2 and
	/// (int)Time.time T: pop-ins at T+2, T+4, T+5, T+6 and T+7; minus at T+8; fruit 4 slides at T+9
	/// and fruit 3 at T+11; equals at T+13; answer fruits 0, 1 and 2 at T+14, T+16 and T+18.
	/// </summary>
	void initiateFruitTimePosition() {
		tempTime = (int)Time.time + 2;
		time_hitung_awal_start = tempTime;

		//animasi pertambahan total
		for (int i = 0; i<fruit.Length; i++) {
			fruit [i].timeHitungAwal = tempTime;
			// Fruits start invisible at zero x and y scale, back at their original positions.
			fruit[i].sprites.transform.localScale = new Vector3(0f,0f,0.8898027f);
			fruit[i].sprites.transform.position = fruit[i].originalPosition;

			// The first fruit is followed by a two-second gap, and every other fruit, including
			// the last, by one second.
			if (i == (fruit.Length - 1)) {
				if (gameObject.name.Equals ("page_1")) {
					tempTime++;
				} else {
					tempTime++;
				}
			} else if (i == 0) {
				// delay 2 detik 
				tempTime +=2;
			} else {
				tempTime++;
			}
		}

//		animasi operator pengurangan (-)
		substract_start = tempTime;
		tempTime++;

//		animasi pengurangan total
		time_pengurangan_start = tempTime;
		for (int i = (fruit.Length-1); i>(fruit.Length-pengurangan-1); i--) {
			fruit [i].timeProsesPengurangan = tempTime;
			fruit [i].sprites.transform.position = fruit [i].originalPosition;

			// The slide target is chosen by the original x scale formatted to two decimals. A
			// scale that matches none of the three keeps the previous target.
			if (fruit [i].originalScale.x.ToString ("F2", CultureInfo.InvariantCulture).Equals ("0.84")) {
				fruit [i].penguranganPosition = 0f;
			} else if (fruit [i].originalScale.x.ToString ("F2", CultureInfo.InvariantCulture).Equals ("0.69")) {
				fruit [i].penguranganPosition = fruit [i].originalPosition.x + 5.73f;
			} else if (fruit [i].originalScale.x.ToString ("F2", CultureInfo.InvariantCulture).Equals ("0.55")) {
				fruit [i].penguranganPosition = fruit [i].originalPosition.x + 5.57f;
			}

			Debug.Log ("scale buah ke-" + i + " : " + fruit [i].originalScale.x.ToString ("F2"));

			tempTime += 2;
		}

		equals_start = tempTime;
		tempTime++;

//		animasi hasil pengurangan total
		time_hitung_jawaban_start = tempTime;

		// Answer fruits are two seconds apart, starting one second after the equals sound.
		for (int i = 0; i<(fruit.Length-pengurangan); i++) {
			fruit [i].timeProsesHitungHasil = tempTime;

			if (fruit [i].originalScale.x.ToString ("F2", CultureInfo.InvariantCulture).Equals ("0.84")) {
				fruit [i].hasilPosition = fruit [i].originalPosition.x + 11.54f;
			} else if (fruit [i].originalScale.x.ToString ("F2", CultureInfo.InvariantCulture).Equals ("0.69")) {
				fruit [i].hasilPosition = fruit [i].originalPosition.x + 11.56f;
			} else if (fruit [i].originalScale.x.ToString ("F2", CultureInfo.InvariantCulture).Equals ("0.55")) {
				fruit [i].hasilPosition = fruit [i].originalPosition.x + 11.3f;
			}

			tempTime += 2;
		}
	}

	/// <summary>
	/// reset puts sprite 0 on all three counters and leaves gameobjectCounter on counter_angka_1,
	/// where the first phase counts. counting writes spritesCounter[number] to the current counter.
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
	/// Caching runs only on the first start; later starts just reset the counters before scheduling
	/// again.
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

	/// <summary>
	/// Once the clip's length has elapsed, the default clip is put back.
	/// </summary>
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
