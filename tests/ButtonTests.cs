using UnityEngine;
using Xunit;

public class ButtonTests {
	/// <summary>
	/// The menu script gets one button entry, the object named button_huruf leading to the scene
	/// "huruf". previousScene is where Back and Escape should go; an empty value is used on the
	/// main menu.
	/// </summary>
	static ButtonClick Menu(string previousScene) {
		return Scene.Script<ButtonClick>("menu", b => {
			b.button = new[] { new ButtonClick.Buttons { nama = "button_huruf", scene = "huruf" } };
			b.previousScene = previousScene;
		});
	}

	// A click on a spot that then goes: nothing is under the mouse.
	static void MouseAway() {
		GameObject spot = Scene.Button("spot", 0, -30);
		Engine.Click(spot);
		spot.SetActive(false);
	}

	[Fact]
	public void MenuButtonLoadsItsSceneAfterTheClickSoundAndBackLoadsThePreviousScene() {
		Scene.Open("main menu");
		Menu("");
		Engine.Click(Scene.Button("button_huruf", 2, 0));
		// Engine.Click runs only two frames, and the level has not changed yet. The load waits for
		// the click sound, so it shows only after Run(0.3f).
		Assert.Equal("main menu", Application.loadedLevelName);
		Engine.Run(0.3f);
		Assert.Equal("huruf", Application.loadedLevelName);

		Scene.Open("huruf");
		Menu("main menu");
		// The back button is created after the menu script. The script is expected to know the
		// button by its name alone.
		Engine.Click(Scene.Button("button_corner_back", 2, 0));
		Engine.Run(0.3f);
		Assert.Equal("main menu", Application.loadedLevelName);
	}

	[Fact]
	public void EscapeQuitsOnTheMainMenuAndGoesBackElsewhereEvenWithTheMouseOverAnObject() {
		Scene.Open("main menu");
		Menu("");
		MouseAway();
		Engine.Press(KeyCode.Escape);
		// On the main menu Escape quits, and the test gives the script 0.3 s to do it. Elsewhere a
		// single frame is enough to load previousScene.
		Engine.Run(0.3f);
		Assert.True(Application.quitAsked);

		Scene.Open("huruf");
		Menu("main menu");
		MouseAway();
		Engine.Press(KeyCode.Escape);
		Engine.Frame();
		Assert.Equal("main menu", Application.loadedLevelName);

		Scene.Open("huruf");
		Menu("main menu");
		// This time the mouse is left resting over an object named gambar, which receives
		// OnMouseOver each frame. Escape must still win.
		Engine.Click(Scene.Button("gambar", 2, 0));
		Engine.Press(KeyCode.Escape);
		Engine.Frame();
		Assert.Equal("main menu", Application.loadedLevelName);
	}

	[Fact]
	public void CornerButtonsOpenTheirUrlsExitAndCloseThePromoWithTheBannerHiddenOnlyOnCrossPromo() {
		Scene.Open("cross-promo");
		// The banner flag is reset first. That way the later assert proves the cross-promo scene
		// hid the banner, not some earlier test.
		Admob.admobBannerHidden = false;
		Menu("");
		string[,] links = {
			{ "button_corner_facebook", "https://www.facebook.com/example.studio" },
			{ "button_corner_googleplay", "https://play.google.com/store/apps/developer?id=Example%20Studio" },
			{ "button_corner_rate", "https://play.google.com/store/apps/details?id=com.example.belajarmembaca" },
			{ "cross-promo", "https://play.google.com/store/apps/details?id=com.example.belajaralquran" } };
		for (int i = 0; i < links.GetLength(0); i++) {
			// Each button sits 3 units further along x. This keeps the click point off the buttons
			// already placed, because the raycast returns the first active box that holds the
			// point.
			Engine.Click(Scene.Button(links[i, 0], 3 * i, 0));
			Engine.Run(0.3f);
			Assert.Equal(links[i, 1], Application.openedURL);
		}
		Assert.True(Admob.admobBannerHidden);
		Engine.Click(Scene.Button("button_corner_exit", -3, 0));
		Engine.Run(0.3f);
		Assert.True(Application.quitAsked);
		// The close button leads back to "main menu" even though Menu was given an empty
		// previousScene.
		Engine.Click(Scene.Button("button_close_promo", -6, 0));
		Engine.Run(0.3f);
		Assert.Equal("main menu", Application.loadedLevelName);

		Scene.Open("main menu");
		Menu("");
		// On the main menu, one frame must leave the banner shown, that is, admobBannerHidden
		// false.
		Engine.Frame();
		Assert.False(Admob.admobBannerHidden);
	}

	[Fact]
	public void SceneButtonLoadsItsLevelAfterThePressAndTheExitButtonQuits() {
		Scene.Open("menu");
		// The two buttons are 10 units apart. Exit asks to quit within the click's own two frames,
		// while play loads its level only after Run(0.2f), 12 frames later.
		ButtonScene exit = Scene.Script<ButtonScene>("exit", b => b.isExitButton = true, -5);
		ButtonScene play = Scene.Script<ButtonScene>("play", b => b.levelName = "berhitung", 5);
		Engine.Click(exit.gameObject);
		Assert.True(Application.quitAsked);
		Engine.Click(play.gameObject);
		Assert.Equal("menu", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("berhitung", Application.loadedLevelName);
	}

	[Fact]
	public void LinkButtonOpensItsUrl() {
		Scene.Open("about");
		ButtonLink link = Scene.Script<ButtonLink>("link", b => b.url = "https://example.org/belajar");
		Engine.Click(link.gameObject);
		Engine.Run(0.3f);
		Assert.Equal("https://example.org/belajar", Application.openedURL);
	}

	[Fact]
	public void EmailButtonOpensAMailWithItsSubject() {
		Scene.Open("about");
		ButtonEmail email = Scene.Script<ButtonEmail>("email", b => { b.email = "halo@example.org"; b.subject = "Saran"; });
		Engine.Click(email.gameObject);
		Engine.Run(0.3f);
		// The expected URL is "mailto:" followed by the address, then "?subject=" and the subject.
		Assert.Equal("mailto:halo@example.org?subject=Saran", Application.openedURL);
	}

	[Fact]
	public void NextAndPrevMoveBetweenPagesHideAtTheEndsAndAModeButtonJumps() {
		Scene.Open("huruf");
		// Pages are found by gameobjectNamePrefix plus a number, page1 to page3. A page off screen
		// sits at x = -200 and the shown one at x = 0.
		GameObject[] pages = { new GameObject("page1"), new GameObject("page2"), new GameObject("page3") };
		GameObject next = Scene.Button("buttonNext", 5, -3);
		GameObject prev = Scene.Button("buttonPrev", -5, -3);
		GameObject mode = Scene.Button("mode_3", 0, -4);
		Sprite[] sprites = Scene.Sprites("buttonNext", "buttonPrev", "mode_3");
		Scene.Script<ButtonNextPrev>("halaman", b => {
			// Each button entry holds the sprite with the name of its button object. The mode
			// entry holds the sprite mode_3 and jumps to page 3.
			b.button = new[] { new ButtonNextPrev.Buttons { sprite = sprites[0] }, new ButtonNextPrev.Buttons { sprite = sprites[1] } };
			b.modes = new[] { new ButtonNextPrev.Modes { mode = sprites[2], page = 3 } };
			b.maximumPage = 3;
			b.gameobjectNamePrefix = "page";
		});
		Engine.Frame();
		Assert.Equal(-200, pages[1].transform.position.x);
		// On page 1 the previous button is hidden by a zero x scale.
		Assert.Equal(0, prev.transform.localScale.x);

		Engine.Click(next);
		Engine.Run(0.3f);
		Assert.Equal(0, pages[1].transform.position.x);
		Assert.Equal(-200, pages[0].transform.position.x);
		Assert.NotEqual(0, prev.transform.localScale.x);

		Engine.Click(mode);
		Engine.Run(0.3f);
		Assert.Equal(0, pages[2].transform.position.x);
		// The mode button jumps straight from page 2 to page 3, the last page, which hides next in
		// the same way.
		Assert.Equal(0, next.transform.localScale.x);

		Engine.Click(prev);
		Engine.Run(0.3f);
		Assert.Equal(0, pages[1].transform.position.x);
		// Prev from page 3 brings back page 2 and sends page 3 off screen to x = -200.
		Assert.Equal(-200, pages[2].transform.position.x);
	}

	[Fact]
	public void PageButtonsShowTheNextOrPreviousPageAlone() {
		Scene.Open("keluarga");
		GameObject[] pages = { new GameObject("halaman_1"), new GameObject("halaman_2") };
		ButtonPage next = Scene.Script<ButtonPage>("next", b => { b.buttonType = ButtonPage.ButtonTypes.NEXT; b.gameobjectPage = pages; }, 5);
		ButtonPage prev = Scene.Script<ButtonPage>("prev", b => { b.buttonType = ButtonPage.ButtonTypes.PREV; b.gameobjectPage = pages; }, -5);
		// After Start only the first page is active. Each click is followed by 0.5 s, 30 frames,
		// before the pages are checked.
		Engine.Frame();
		Assert.False(pages[1].activeInHierarchy);
		Engine.Click(next.gameObject);
		Engine.Run(0.5f);
		Assert.False(pages[0].activeInHierarchy);
		Assert.True(pages[1].activeInHierarchy);
		Engine.Click(prev.gameObject);
		Engine.Run(0.5f);
		Assert.True(pages[0].activeInHierarchy);
		Assert.False(pages[1].activeInHierarchy);
	}

	[Fact]
	public void PlayAgainLoadsTheQuizBeforeTheScoreboard() {
		Scene.Open("Scoreboard");
		// Scoreboard.previousScene is static. It is set before the reload button's script exists,
		// so play again returns to the quiz that led to the scoreboard.
		Scoreboard.previousScene = "quiz angka";
		ButtonReload reload = Scene.Script<ButtonReload>("reload");
		Engine.Click(reload.gameObject);
		Engine.Run(0.3f);
		Assert.Equal("quiz angka", Application.loadedLevelName);
	}

	[Fact]
	public void CameraLetterboxesAWideScreenAndPillarboxesAWiderOne() {
		Scene.Open("menu");
		Camera camera = Scene.Script<CameraAspectRatio>("kamera").gameObject.AddComponent<Camera>();
		Engine.Frame();
		// The default screen is 1280 x 800, an aspect of 1.6. The expected values fit a 16:9
		// target: 1.6 / 1.778 ≈ 0.9 of the height is used, leaving (1 − 0.9) / 2 = 0.05 above and
		// below.
		Assert.Equal(0.9f, camera.rect.height, 3);
		Assert.Equal(0.05f, camera.rect.y, 3);
		Assert.Equal(1f, camera.rect.width);

		Scene.Open("menu");
		Screen.width = 1600;
		Screen.height = 600;
		camera = Scene.Script<CameraAspectRatio>("kamera").gameObject.AddComponent<Camera>();
		Engine.Frame();
		// At 1600 x 600 the aspect is about 2.667. The width used is 1.778 / 2.667 ≈ 0.667, which
		// leaves about 0.167 on each side, and the full height is kept.
		Assert.Equal(0.6667f, camera.rect.width, 3);
		Assert.Equal(0.1667f, camera.rect.x, 3);
		Assert.Equal(1f, camera.rect.height);
	}
}
