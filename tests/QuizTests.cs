/*
 * Tests for the quiz and the scoreboard. Quiz builds four question pages, each with answer buttons
 * a to d, and runs one frame so that Start shows the first question. Each test answers the page
 * that is active, lets a second pass and checks the correct and wrong counts in the GUI labels,
 * which page comes next and the static Scoreboard fields set before the quiz loads the scoreboard.
 * Board sets those static fields directly and checks the cheer, the labels and how many stars stay
 * on screen.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class QuizTests {
	/// <summary>
	/// The correct answer to each question, in page order.
	/// </summary>
	static string[] listJawaban = { "b", "d", "a", "c" };
	static GameObject[] pages;

	static GameSystemQuiz Quiz(Action<GameSystemQuiz> set = null) {
		Scene.Open("quiz huruf");
		pages = new GameObject[listJawaban.Length];
		for (int i = 0; i < pages.Length; i++) {
			pages[i] = new GameObject("soal_" + (i + 1));
			// The answer buttons are children of their page, at x = -4, -1, 2 and 5, so each page
			// can find them by name.
			for (int j = 0; j < 4; j++) Scene.Button("abcd"[j].ToString(), 3 * j - 4, -2, pages[i]);
		}
		GameSystemQuiz quiz = Scene.Script<GameSystemQuiz>("quiz", q => {
			q.totalSoal = listJawaban.Length;
			q.listJawaban = listJawaban;
			q.soal = Scene.New<GameSystemQuiz.SoalElements>(listJawaban.Length);
			q.soalPageNamePrefix = "soal_";
			q.audioJawabanBenarIndo = Scene.Clips("hebat");
			q.audioJawabanSalah = Scene.Clip("salah");
			// The optional setup runs after the defaults, so a test can override totalSoal or the
			// block type.
			if (set != null) set(q);
		});
		Engine.Frame();
		return quiz;
	}

	static int Shown() {
		// This is the index of the first active page, or -1 when none is shown.
		return Array.FindIndex(pages, page => page.activeInHierarchy);
	}

	[Fact]
	public void QuizAsksEachQuestionOnceByBlocksScoresAndOpensTheScoreboard() {
		Quiz();
		int[] asked = new int[pages.Length];
		for (int n = 0; n < pages.Length; n++) {
			asked[n] = Shown();
			Engine.Click(pages[asked[n]].transform.Find(listJawaban[asked[n]]).gameObject);
			Engine.Run(1);
			// After the first correct answer the labels read 1 correct and 0 wrong.
			if (n == 0) Assert.Equal(new[] { "1", "0" }, GUI.labels);
		}
		// Questions come in blocks of two: the first two asked are pages 0 and 1 in either order,
		// and the last two are pages 2 and 3.
		Assert.Equal(new[] { 0, 1 }, asked.Take(2).OrderBy(i => i));
		Assert.Equal(new[] { 2, 3 }, asked.Skip(2).OrderBy(i => i));
		Assert.Equal("Scoreboard", Application.loadedLevelName);
		Assert.Equal(4, Scoreboard.scoreBenar);
		Assert.Equal(0, Scoreboard.scoreSalah);
		Assert.Equal(4, Scoreboard.totalSoal);
		Assert.Equal("quiz huruf", Scoreboard.previousScene);
	}

	[Fact]
	public void WrongAnswerSoundsCountsAndKeepsTheQuestion() {
		GameSystemQuiz quiz = Quiz();
		int shown = Shown();
		// This always picks a wrong button: b if the correct answer is a, otherwise a.
		Engine.Click(pages[shown].transform.Find(listJawaban[shown] == "a" ? "b" : "a").gameObject);
		Assert.Equal("salah", quiz.audio.clip.name);
		Engine.Run(1);
		Assert.Equal(new[] { "0", "1" }, GUI.labels);
		Assert.Equal(shown, Shown());
	}

	[Fact]
	public void TapsWhileTheCheerPlaysCountNothing() {
		Quiz();
		int shown = Shown();
		GameObject benar = pages[shown].transform.Find(listJawaban[shown]).gameObject;
		Engine.Click(benar);
		// The second correct click and the wrong click come within a few frames, while the cheer
		// plays. Only the first click is counted.
		Engine.Click(benar);
		Engine.Click(pages[shown].transform.Find(listJawaban[shown] == "a" ? "b" : "a").gameObject);
		Engine.Run(1);
		Assert.Equal(new[] { "1", "0" }, GUI.labels);
	}

	[Fact]
	public void OneQuestionABlockWithTotalSoalLeftAtZeroAsksThemInOrder() {
		// With totalSoal at 0 and blocks of one question, the pages are asked strictly in order, 0
		// to 3.
		Quiz(q => { q.totalSoal = 0; q.ketJumlahSoal = GameSystemQuiz.KetJumlahSoal.kelipatanEmpat; });
		for (int n = 0; n < pages.Length; n++) {
			Assert.Equal(n, Shown());
			Engine.Click(pages[n].transform.Find(listJawaban[n]).gameObject);
			Engine.Run(1);
		}
		Assert.Equal("Scoreboard", Application.loadedLevelName);
	}

	static GameObject[] stars;

	static Scoreboard Board(int salah, int total) {
		Scene.Open("Scoreboard");
		Scoreboard.scoreBenar = total - salah;
		Scoreboard.scoreSalah = salah;
		Scoreboard.totalSoal = total;
		stars = new GameObject[3];
		for (int i = 0; i < stars.Length; i++) {
			stars[i] = new GameObject("star_" + (i + 1));
			stars[i].transform.position = new Vector3(2 * i, 2, 0);
		}
		Scoreboard board = Scene.Script<Scoreboard>("board", s => s.audioCheers = Scene.Clip("sorak"));
		Engine.Frame();
		return board;
	}

	static int StarsOnScreen() {
		// A star that is not shown is moved to x = -200. The others stay at x = 0, 2 or 4.
		return stars.Count(star => star.transform.position.x != -200);
	}

	[Fact]
	public void ScoreboardCheersAndShowsTheCountsInTheLanguage() {
		Scoreboard board = Board(1, 4);
		Assert.Equal("sorak", board.audio.clip.name);
		Assert.True(board.audio.isPlaying);
		// Distinct drops repeats, so the check holds however many times a line is drawn in a
		// frame. The English text appears from the next frame's OnGUI.
		Assert.Equal(new[] { "Jawaban Benar: 3", "Jawaban Salah: 1" }, GUI.labels.Distinct());
		LanguageSetting.language = "English";
		Engine.Frame();
		Assert.Equal(new[] { "Correct Answer: 3", "Wrong Answer  : 1" }, GUI.labels.Distinct());
	}

	[Fact]
	public void StarsFollowTheWrongAnswers() {
		Board(2, 4);
		// Two wrong answers out of four still give three stars, three give two, and four give one,
		// which is star_1 at x = 0.
		Assert.Equal(3, StarsOnScreen());
		Board(3, 4);
		Assert.Equal(2, StarsOnScreen());
		Board(4, 4);
		Assert.Equal(1, StarsOnScreen());
		Assert.Equal(0, stars[0].transform.position.x);
	}
}
