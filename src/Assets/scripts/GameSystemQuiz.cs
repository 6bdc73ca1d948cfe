/*
 * Runs a multiple-choice quiz over pages named soalPageNamePrefix plus a number. Start pairs each
 * soal entry with its answer from listJawaban, finds the pages and opens the first question. The
 * questions are split into 2, 3 or 4 consecutive blocks according to ketJumlahSoal, and each
 * question is drawn at random from the current block without repeats, so the blocks are used in
 * order. A tapped answer object is compared with the correct one: a right answer plays a random
 * praise clip, adds to scoreBenar and moves on; a wrong one plays a clip and adds to scoreSalah.
 * After totalSoal questions the scores go to Scoreboard's statics and its scene loads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class GameSystemQuiz : MonoBehaviour 
{
	public KetJumlahSoal ketJumlahSoal;
	public string[] listJawaban;
	public SoalElements[] soal;
	private int nomorCurrentSoal = -1;
	public int scoreBenar = 0;
	private int scoreSalah = 0;
	private int nomorSoal = 0;
	private string stringSoal;
	private string jawabanBenar;
	private string jawabanUser;
	/// <summary>
	/// Tapped collider names are tested as substrings of this, so objects named a to d count as
	/// answers.
	/// </summary>
	private string availableAnswer = "abcd";
	List<int> latestSoal = new List<int>();

	public int totalSoal;

	public string soalPageNamePrefix;
	private GameObject gameObjectTemp;

	public AudioClip audioClipDefault;
	private AudioClip[] audioJawabanBenar;
	public AudioClip[] audioJawabanBenarIndo;
	public AudioClip[] audioJawabanBenarEnglish;
	public AudioClip audioJawabanSalah;

	private Vector3[] vectorTransformPosition;

	private GameObject[] gameobjectSoalPages;
	private int pecahSoal;
	private int indexPecahSoal = 1;

	private int minRange;
	private int maxRange;
	private int loop;
	private bool menungguSoalBerikut;
	
	void Start()
	{
		if (ketJumlahSoal == KetJumlahSoal.kelipatanDua)
		{
			loop = 2;
		}
		else if (ketJumlahSoal == KetJumlahSoal.kelipatanTiga)
		{
			loop = 3;
		}
		else if (ketJumlahSoal == KetJumlahSoal.kelipatanEmpat)
		{
			loop = 4;
		}

		// Questions per block; with loop 3 and 12 answers this is 4.
		pecahSoal = listJawaban.Length / loop;

		if (LanguageSetting.language.Equals("Indonesia")) {
			audioJawabanBenar = audioJawabanBenarIndo;
		} else {
			audioJawabanBenar = audioJawabanBenarEnglish;
		}

		// listJawaban needs at least soal.Length entries, and openPage also expects as many pages
		// as answers.
		for(int i = 0; i < soal.Length; i++ ) 
		{
			soal[i].nomorCurrentSoal = "Nomor " + (i + 1);
			soal[i].jawaban = listJawaban[i];
		}

		totalSoal = listJawaban.Length;
		gameobjectSoalPages = new GameObject[totalSoal];

		initiateGameobjectSoal();
		generateSoal();
	}

	void OnGUI()
	{
		GUIScale.ResizeGUI();
		GUIStyle gs40 = new GUIStyle();
		gs40.fontSize = 40;
		gs40.alignment = TextAnchor.MiddleCenter;
		gs40.normal.textColor = Color.black;
		Rect positionScoreBenar = new Rect(113, 645, 100, 200);

		GUI.Label(positionScoreBenar, scoreBenar.ToString(), gs40);

		Rect positionScoreSalah = new Rect(1075, 645, 100, 200);
		GUI.Label(positionScoreSalah, scoreSalah.ToString(), gs40);
	}

	void Update()
	{
		RaycastHit2D raycastHit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
		// menungguSoalBerikut blocks taps only while the praise clip plays; wrong taps are not
		// blocked, and each one adds to scoreSalah after its clip ends.
		if(!menungguSoalBerikut && raycastHit.collider != null && availableAnswer.Contains(raycastHit.collider.gameObject.name))
		{
			if(Input.GetMouseButtonUp(0) || Input.touchCount > 0 && (Input.GetTouch(0).phase == TouchPhase.Ended))
			{
				jawabanUser = raycastHit.collider.gameObject.name;

				if(jawabanUser.Equals(jawabanBenar))
				{
					this.StartCoroutine(playSoundThenGenerateSoal());
				}
				else
				{
					this.StartCoroutine(playWrongAnswerSoundThenSetDefault());
				}
			}
		}
	}

	void initiateGameobjectSoal() 
	{
		for(int i = 0; i < gameobjectSoalPages.Length; i++)
		{
			gameobjectSoalPages[i] = GameObject.Find(soalPageNamePrefix + (i + 1));
		}
	}

	void generateSoal()
	{
		nomorSoal++;
		if(nomorSoal <= totalSoal) 
		{
			nomorCurrentSoal = getRandomSoal();
			latestSoal.Add(nomorCurrentSoal);
			jawabanBenar = soal[nomorCurrentSoal].jawaban;
			openPage(nomorCurrentSoal + 1);
			
			// After every pecahSoal questions the draws move on to the next block.
			if(nomorSoal % pecahSoal == 0) 
			{
				indexPecahSoal++;
			}
		}
		else 
		{
			Scoreboard.scoreBenar = scoreBenar;
			Scoreboard.scoreSalah = scoreSalah;
			Scoreboard.totalSoal = totalSoal;

			// The current scene name is stored on Scoreboard before its scene loads.
			Scoreboard.previousScene = Application.loadedLevelName;
			Application.LoadLevel("Scoreboard");
		}
	}

	int getRandomSoal() 
	{
		// With 12 answers in 3 blocks, block 1 draws 0–3 (max is exclusive) and block 2 draws 4–7;
		// a number already used triggers another draw.
		maxRange = indexPecahSoal * (totalSoal / loop);
		minRange = maxRange - pecahSoal;
		int random = UnityEngine.Random.Range(minRange, maxRange);
		Debug.Log("min: " + minRange + " , max: " + maxRange + " , index: " + indexPecahSoal);

		if(random == nomorCurrentSoal || latestSoal.Contains(random)) 
		{
			return getRandomSoal();
		}
		return random;
	}

	void openPage(int nomorCurrentSoal) 
	{
		for(int i = 1; i <= soal.Length; i++) 
		{
			gameObjectTemp = gameobjectSoalPages[i - 1];
			if(i != nomorCurrentSoal)
			{
				gameObjectTemp.SetActive(false);
			}
			else
			{
				gameObjectTemp.SetActive(true);
			}
		}
	}

	IEnumerator playSoundThenSetDefault() 
	{
		audio.Play();
		
		yield return new WaitForSeconds(audio.clip.length);
		
		audio.clip = audioClipDefault;
	}

	IEnumerator playWrongAnswerSoundThenSetDefault()
	{
		audio.clip = audioJawabanSalah;
		audio.Play();
		
		yield return new WaitForSeconds(audio.clip.length);
		
		audio.clip = audioClipDefault;

		scoreSalah += 1;
	}
	
	IEnumerator playSoundThenGenerateSoal()
	{
		menungguSoalBerikut = true;
		int random = UnityEngine.Random.Range(0, audioJawabanBenar.Length);
		
		audio.clip = audioJawabanBenar[random];
		audio.Play();
		
		// The score, the reset and the next question all wait for the clip plus half a second.
		yield return new WaitForSeconds(audio.clip.length + 0.5f);
		
		scoreBenar += 1;

		audio.clip = audioClipDefault;
		menungguSoalBerikut = false;
		
		generateSoal();
		
	}

	[System.Serializable]
	public class SoalElements 
	{
		public string nomorCurrentSoal;
		public string jawaban;
	}

	public enum KetJumlahSoal
	{
		kelipatanDua = 0,
		kelipatanTiga = 1,
		kelipatanEmpat = 2
	}
}
