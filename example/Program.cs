/*
 * Plays one scripted run of the letter quiz. It builds four pages of four clickable letters and
 * sets up a GameSystemQuiz before enabling it. On each shown page it clicks once, wrong only the
 * first time, until the Scoreboard level is loaded. It then builds three stars and a Scoreboard
 * and prints what each shows.
 */
using System;
using System.Linq;
using UnityEngine;

// Does the host's part for one run: opens the quiz as Unity would, answers it as a child would, then shows the Scoreboard.
class Program {
	static string pilihan = "abcd";
	static string[] listJawaban = { "b", "d", "a", "c" };

	static void Main () {
		// Loading comes first because LoadLevel unloads every existing object, so the scene must
		// be built after it.
		Application.LoadLevel("quiz huruf");
		new GameObject("Main Camera").AddComponent<Camera>();
		GameObject[] pages = new GameObject[listJawaban.Length];
		for(int i = 0; i < pages.Length; i++) {
			pages[i] = new GameObject("soal_" + (i + 1));
			for(int j = 0; j < pilihan.Length; j++) {
				GameObject answer = new GameObject(pilihan[j].ToString());
				answer.transform.parent = pages[i].transform;
				// Choice j sits at x = -6 + 4j, which gives -6, -2, 2 and 6. Unit colliders four
				// apart never overlap, so a click hits exactly one letter.
				answer.transform.position = new Vector3(-6 + 4 * j, -2, 0);
				answer.AddComponent<BoxCollider2D>();
			}
		}

		GameObject quizObject = new GameObject("GameSystemQuiz");
		// The object stays inactive so that Awake and OnEnable run only at SetActive(true), after
		// every field below is set.
		quizObject.SetActive(false);
		quizObject.AddComponent<AudioSource>();
		GameSystemQuiz quiz = quizObject.AddComponent<GameSystemQuiz>();
		quiz.ketJumlahSoal = GameSystemQuiz.KetJumlahSoal.kelipatanDua;
		quiz.totalSoal = listJawaban.Length;
		quiz.listJawaban = listJawaban;
		quiz.soal = listJawaban.Select(j => new GameSystemQuiz.SoalElements()).ToArray();
		quiz.soalPageNamePrefix = "soal_";
		quiz.audioJawabanBenarIndo = new[] { Clip("hebat", 1), Clip("pintar", 1) };
		quiz.audioJawabanSalah = Clip("salah", 1);
		quizObject.SetActive(true);
		Engine.Frame();

		bool salahSudah = false;
		while(Application.loadedLevelName != "Scoreboard") {
			int shown = Array.FindIndex(pages, page => page.activeInHierarchy);
			string benar = listJawaban[shown];
			// The first click is the letter after the right one, wrapping around: right b gives c,
			// and right d gives a. Every later click is the right letter.
			string klik = salahSudah ? benar : pilihan[(pilihan.IndexOf(benar) + 1) % pilihan.Length].ToString();
			salahSudah = true;
			Console.WriteLine("Question " + (shown + 1) + " shown: clicked " + klik + (klik == benar ? " (right)" : " (wrong)"));
			Engine.Click(pages[shown].transform.Find(klik).gameObject);
			// Runs 120 frames, which is two seconds of game time.
			Engine.Run(2);
			// The labels hold only the last frame's text, and the first two are printed as the
			// right and wrong scores.
			if(GUI.labels.Count > 0)
				Console.WriteLine("  scores on screen: right " + GUI.labels[0] + ", wrong " + GUI.labels[1]);
		}

		Console.WriteLine("Level loaded: " + Application.loadedLevelName);
		GameObject[] stars = new GameObject[3];
		for(int i = 0; i < stars.Length; i++) {
			stars[i] = new GameObject("star_" + (i + 1));
			stars[i].transform.position = new Vector3(-2 + 2 * i, 2, 0);
		}
		GameObject board = new GameObject("Scoreboard");
		board.SetActive(false);
		board.AddComponent<AudioSource>();
		board.AddComponent<Scoreboard>().audioCheers = Clip("sorak", 2);
		board.SetActive(true);
		Engine.Frame();
		foreach(GameObject star in stars)
			Console.WriteLine(star.name + (star.transform.position.x == -200 ? " hidden" : " on screen"));
		foreach(string label in GUI.labels.Distinct())
			Console.WriteLine(label);
	}

	static AudioClip Clip (string name, float length) {
		AudioClip clip = new AudioClip();
		clip.name = name;
		clip.length = length;
		return clip;
	}
}
