/*
 * Tests for the learning scenes: letters, numbers, family members, counting objects and animals,
 * addition and subtraction. Each case builds a scene with the Scene helpers and drives the script
 * with clicks or lets it run. It then checks which clip the script's AudioSource holds, the whole
 * sequence of clips it played as collected by Scene.Listen over a number of seconds, the sprite
 * each counter shows and the GUI labels drawn in the last frame.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LearnTests {
	static MengenalHuruf Huruf() {
		// Two letters in each language, with front_prefix and back_prefix around the letter.
		// Clicking huruf_b_besar leaves the letter b between them, the second letter, so the test
		// expects the second Indonesian clip, "be". The object apel has a word clip in each list.
		return Scene.Script<MengenalHuruf>("huruf", h => {
			h.audioIndo = Scene.Clips("a", "be");
			h.audioEnglish = Scene.Clips("ei", "bi");
			h.audioList = Scene.New<MengenalHuruf.AudioList>(2);
			h.front_prefix = "huruf_";
			h.back_prefix = "_besar";
			h.audioObjectListIndo = new[] { new MengenalHuruf.AudioList { name = "apel", audio = Scene.Clip("apel") } };
			h.audioObjectListEnglish = new[] { new MengenalHuruf.AudioList { name = "apple", audio = Scene.Clip("apple") } };
		});
	}

	[Fact]
	public void LetterAndWordAreSaid() {
		Scene.Open("huruf");
		MengenalHuruf huruf = Huruf();
		Engine.Click(Scene.Button("huruf_b_besar", 2, 0));
		Assert.Equal("be", huruf.audio.clip.name);
		// The wait of 18 frames lets the letter's clip go on before the word object is clicked.
		Engine.Run(0.3f);
		Engine.Click(Scene.Button("apel", -2, 0));
		Assert.Equal("apel", huruf.audio.clip.name);
		// In the scene "huruf" no label is drawn, while the scene "alphabet" shows the chosen
		// language as a label.
		Assert.Empty(GUI.labels);
	}

	[Fact]
	public void LettersSpeakEnglishAndTheAlphabetSceneShowsTheLanguage() {
		Scene.Open("alphabet");
		// LanguageSetting.language is static. Set to English, the same click on huruf_a_besar
		// gives "ei", and apel gives "apple" instead of "apel".
		LanguageSetting.language = "English";
		MengenalHuruf huruf = Huruf();
		Engine.Click(Scene.Button("huruf_a_besar", 2, 0));
		Assert.Equal("ei", huruf.audio.clip.name);
		Engine.Run(0.3f);
		Engine.Click(Scene.Button("apel", -2, 0));
		Assert.Equal("apple", huruf.audio.clip.name);
		Assert.Equal(new[] { "Language: English" }, GUI.labels);
	}

	[Fact]
	public void AlphabetLetterPlaysItsClip() {
		Scene.Open("alphabet");
		ButtonAlphabet alphabet = Scene.Script<ButtonAlphabet>("alphabet", a => {
			a.front_prefix = "huruf_";
			// Twenty-six clips, "suara a" to "suara z", in alphabet order. The object huruf_c
			// therefore takes the third one.
			a.audioList = "abcdefghijklmnopqrstuvwxyz".Select(c => new ButtonAlphabet.AudioList { audioName = Scene.Clip("suara " + c) }).ToArray();
		});
		Engine.Click(Scene.Button("huruf_c", 2, 0));
		Assert.Equal("suara c", alphabet.audio.clip.name);
		Assert.True(alphabet.audio.isPlaying);
	}

	[Fact]
	public void NumberIsSaid() {
		Scene.Open("angka");
		MengenalAngka angka = Scene.Script<MengenalAngka>("angka", a => {
			a.audioIndo = Scene.Clips("satu", "dua");
			a.audioEnglish = Scene.Clips("one", "two");
			a.audioList = Scene.New<MengenalAngka.AudioList>(2);
		});
		// The object named 1 takes the first clip, "satu": number n uses clip n − 1.
		Engine.Click(Scene.Button("1", 1, 0));
		Assert.Equal("satu", angka.audio.clip.name);
	}

	[Fact]
	public void FamilyMemberIsSaidAndShownAlone() {
		Scene.Open("keluarga");
		GameObject[] foto = { new GameObject("keluarga_1"), new GameObject("keluarga_2") };
		PilihKeluarga pilih = Scene.Script<PilihKeluarga>("keluarga", p => p.anggotaKeluarga = new[] {
			new PilihKeluarga.Anggota { name = "ayah", audioName = Scene.Clip("ayah") },
			new PilihKeluarga.Anggota { name = "ibu", audioName = Scene.Clip("ibu") } });
		Engine.Click(Scene.Button("ibu", 2, 0));
		Assert.Equal("ibu", pilih.audio.clip.name);
		// The chosen member's photo keeps an x scale of 1, and every other photo is hidden with a
		// scale of 0.
		Assert.Equal(0, foto[0].transform.localScale.x);
		Assert.Equal(1, foto[1].transform.localScale.x);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void ObjectsCrossOneByOneWhileTheCounterCountsThem(bool commaDecimals) {
		// The case runs twice, the second time on a culture that writes decimals with a comma. The
		// expected outcome must not depend on how numbers are formatted.
		Scene.Open("berhitung");
		if (commaDecimals) Scene.Comma();
		GameObject counter = Scene.Button("counter", 0, 4);
		// Three objects, 1 to 3, start on the left at x = -5, one above the other.
		for (int i = 1; i <= 3; i++) new GameObject(i.ToString()).transform.position = new Vector3(-5, -i, 0);
		Sprite[] play = Scene.Sprites("play");
		Berhitung hitung = Scene.Script<Berhitung>("berhitung", b => {
			b.benda = Scene.New<Berhitung.Benda>(3);
			b.audioNumberList = Scene.Clips("satu", "dua", "tiga");
			b.spritesCounter = Scene.Sprites("0", "1", "2", "3");
			b.buttonPlay = play[0];
		});
		Engine.Click(Scene.Button("play", 6, -4));
		// Over 9 s the play button's click sound comes first, then one number per object as it
		// crosses. The counter ends on sprite 3, and the last object has moved to the right of x =
		// 4.
		Assert.Equal(new[] { "klik", "satu", "dua", "tiga" }, Scene.Listen(hitung.audio, 9));
		Assert.Equal("3", Scene.Sprite(counter));
		Assert.True(GameObject.Find("3").transform.position.x > 4);
	}

	static HitungBinatang Animals(out GameObject[] kucing) {
		Scene.Open("hitung binatang");
		Sprite[] sprites = Scene.Sprites("kucing", "1", "2", "3");
		HitungBinatang hitung = Scene.Script<HitungBinatang>("page_1", h => {
			h.namaHewan = "kucing";
			// Each number entry holds its counter sprite and a clip per language. The cats are
			// buttons made children of the page, 3 units apart from x = 0.
			h.tempSpriteHewan = sprites[0];
			h.angka = new[] { 1, 2, 3 }.Select(n => new HitungBinatang.Angka { sprite = sprites[n], audioIndo = Scene.Clip("indo " + n), audioEnglish = Scene.Clip("english " + n) }).ToArray();
		});
		kucing = new GameObject[3];
		for (int i = 0; i < kucing.Length; i++) kucing[i] = Scene.Button("kucing", 3 * i, 0, hitung.gameObject);
		return hitung;
	}

	[Fact]
	public void EachAnimalClickedBecomesTheNextNumberAndIsSaid() {
		GameObject[] kucing;
		HitungBinatang hitung = Animals(out kucing);
		// A rotation of (0, 1, 0, 0) is a half turn around y. After the click the cat must face
		// front again, with y back near 0.
		kucing[2].transform.localRotation = new Quaternion(0, 1, 0, 0);
		Engine.Click(kucing[2]);
		// Counting goes by click order, not position: the rightmost cat is clicked first and
		// becomes 1, the next one clicked becomes 2.
		Assert.Equal("1", Scene.Sprite(kucing[2]));
		Assert.Equal("indo 1", hitung.audio.clip.name);
		Assert.Equal(0, kucing[2].transform.rotation.y, 3);
		Engine.Run(0.3f);
		Engine.Click(kucing[0]);
		Assert.Equal("2", Scene.Sprite(kucing[0]));
		Assert.Equal("indo 2", hitung.audio.clip.name);
	}

	[Fact]
	public void AnAnimalCountsOnceAndLeavingThePageTurnsThemBack() {
		GameObject[] kucing;
		HitungBinatang hitung = Animals(out kucing);
		Engine.Click(kucing[0]);
		Engine.Click(kucing[0]);
		Engine.Click(kucing[1]);
		// The second click on the same cat adds nothing, so the next cat becomes 2, not 3.
		Assert.Equal("2", Scene.Sprite(kucing[1]));
		hitung.gameObject.SetActive(false);
		// Deactivating the page gives the cats back their animal sprite and a full scale. After
		// reactivating, the count starts again from 1.
		Assert.Equal("kucing", Scene.Sprite(kucing[0]));
		Assert.Equal(1, kucing[0].transform.localScale.x);
		hitung.gameObject.SetActive(true);
		Engine.Click(kucing[1]);
		Assert.Equal("1", Scene.Sprite(kucing[1]));
	}

	// A group of fruits "1" to count, children of the named object, at x from left to the right.
	static void Buah(string name, int count, float left, float scale = 1) {
		GameObject group = new GameObject(name);
		for (int i = 1; i <= count; i++) {
			GameObject fruit = new GameObject(i.ToString());
			fruit.transform.parent = group.transform;
			fruit.transform.position = new Vector3(left + i, 0, 0);
			fruit.transform.localScale = new Vector3(scale, scale, 1);
		}
	}

	static GameObject[] Counters() {
		// Three counters at y = 4: the first number, the second number and the answer, from left
		// to right.
		return new[] { Scene.Button("counter_angka_1", -4, 4), Scene.Button("counter_angka_2", 0, 4), Scene.Button("counter_jawaban", 4, 4) };
	}

	static string[] Shown(GameObject[] counters) {
		return counters.Select(Scene.Sprite).ToArray();
	}

	[Fact]
	public void AdditionGrowsEachNumberWhileItsCounterCountsThenTheAnswer() {
		Scene.Open("penjumlahan");
		Buah("angka_1", 2, -6);
		Buah("angka_2", 1, -2);
		Buah("jawaban", 3, 2);
		GameObject[] counters = Counters();
		Penjumlahan tambah = Scene.Script<Penjumlahan>("page_1", p => {
			p.fruit_1 = Scene.New<Penjumlahan.Fruit>(2);
			p.fruit_2 = Scene.New<Penjumlahan.Fruit>(1);
			p.fruit_jawaban = Scene.New<Penjumlahan.Fruit>(3);
			p.spritesCounter = Scene.Sprites("0", "1", "2", "3");
			p.audioNumberList = Scene.Clips("satu", "dua", "tiga");
			p.audioClipPlus = Scene.Clip("tambah");
			p.audioClipEquals = Scene.Clip("sama dengan");
		});
		// Over 14 s the first number is counted, then plus is said, then the second number is
		// counted. Next comes equals, and the answer is counted from 1 to 3, while the counters
		// show 2, 1 and 3.
		Assert.Equal(new[] { "satu", "dua", "tambah", "satu", "sama dengan", "satu", "dua", "tiga" }, Scene.Listen(tambah.audio, 14));
		Assert.Equal(new[] { "2", "1", "3" }, Shown(counters));
	}

	[Fact]
	public void OlderAdditionCountsItsTwoNumbers() {
		Scene.Open("penjumlahan");
		Buah("angka_1", 2, -6);
		Buah("angka_2", 1, -2);
		GameObject[] counters = Counters();
		GamePenjumlahan tambah = Scene.Script<GamePenjumlahan>("page_1", p => {
			p.fruit_1 = Scene.New<GamePenjumlahan.Fruit>(2);
			p.fruit_2 = Scene.New<GamePenjumlahan.Fruit>(1);
			// This older script gets an empty answer group. The expected sequence therefore ends
			// at equals, and only the first two counters are checked.
			p.fruit_jawaban = new GamePenjumlahan.Fruit[0];
			p.spritesCounter = Scene.Sprites("0", "1", "2", "3");
			p.audioNumberList = Scene.Clips("satu", "dua", "tiga");
			p.audioClipPlus = Scene.Clip("tambah");
			p.audioClipEquals = Scene.Clip("sama dengan");
		});
		Assert.Equal(new[] { "satu", "dua", "tambah", "satu", "sama dengan" }, Scene.Listen(tambah.audio, 10));
		Assert.Equal("2", Scene.Sprite(counters[0]));
		Assert.Equal("1", Scene.Sprite(counters[1]));
	}

	static Pengurangan Kurang(int count) {
		return Scene.Script<Pengurangan>("page_1", p => {
			p.fruit = Scene.New<Pengurangan.Fruit>(count);
			// One fruit is taken away. The sprites run from 0 to 4, enough for the largest group
			// in the tests.
			p.pengurangan = 1;
			p.spritesCounter = Scene.Sprites("0", "1", "2", "3", "4");
			p.audioNumberList = Scene.Clips("satu", "dua", "tiga", "empat");
			p.audioClipSubstract = Scene.Clip("kurang");
			p.audioClipEquals = Scene.Clip("sama dengan");
		});
	}

	[Fact]
	public void SubtractionCountsAllTakesSomeAwayAndCountsTheRest() {
		Scene.Open("pengurangan");
		Buah("buah", 4, -8, 0.84f);
		GameObject[] counters = Counters();
		Pengurangan kurang = Kurang(4);
		// The script counts all four fruits, says minus one and equals, then counts the three
		// left. The counters show 4, 1 and 3.
		Assert.Equal(new[] { "satu", "dua", "tiga", "empat", "kurang", "satu", "sama dengan", "satu", "dua", "tiga" }, Scene.Listen(kurang.audio, 20));
		Assert.Equal(new[] { "4", "1", "3" }, Shown(counters));

		// smaller fruits, right of x = -2, on a device that writes decimals with a comma
		Scene.Open("pengurangan");
		Scene.Comma();
		Buah("buah", 3, -2, 0.69f);
		counters = Counters();
		kurang = Kurang(3);
		// With three fruits the same steps give 3, 1 and 2, and the sequence is two numbers
		// shorter.
		Assert.Equal(new[] { "satu", "dua", "tiga", "kurang", "satu", "sama dengan", "satu", "dua" }, Scene.Listen(kurang.audio, 15));
		Assert.Equal(new[] { "3", "1", "2" }, Shown(counters));
	}
}
