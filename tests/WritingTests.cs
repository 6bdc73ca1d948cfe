/*
 * Checks DetailMode's number-writing pages: turning with next and prev, the digit sprite shown,
 * the sound played, the drawing wiped on a page turn, and autoplay. NumberPages builds the level
 * with next, prev and digit objects plus ten clips from zero to nine, setting the script's fields
 * before it wakes.
 */
using UnityEngine;
using Xunit;

public class WritingTests {
	static DetailMode NumberPages(bool autoplay) {
		Scene.Open("menulis angka");
		GameObject arab = Scene.Button("arab", 0, 0);
		GameObject next = Scene.Button("next", 5, 0);
		GameObject prev = Scene.Button("prev", -5, 0);
		return Scene.Script<DetailMode>("detail", d => {
			d.mode = DetailMode.ModeEnum.MENULIS_ANGKA;
			d.spriteArab = arab;
			d.spriteButtonNext = next;
			d.spriteButtonPrev = prev;
			d.ArabSound = Scene.Clips("nol", "satu", "dua", "tiga", "empat", "lima", "enam", "tujuh", "delapan", "sembilan");
			d.boolAutoplayMode = autoplay;
		});
	}

	[Fact]
	public void NextAndPrevTurnThePagesSpeakAndWipeTheWriting() {
		DetailMode detail = NumberPages(false);
		// Placed at (0, 3), clear of the buttons at y 0; two clicks leave two line points.
		GameObject papan = Scene.Button("papan", 0, 3);
		LineRenderer line = papan.AddComponent<LineRenderer>();
		papan.AddComponent<Drawing>();
		Engine.Click(papan);
		Engine.Click(papan);
		Assert.Equal(2, line.positionCount);
		Assert.Equal("0", Scene.Sprite(detail.spriteArab));
		Assert.False(detail.spriteButtonPrev.activeInHierarchy);

		Engine.Click(detail.spriteButtonNext);
		Engine.Frame();
		Assert.Equal("1", Scene.Sprite(detail.spriteArab));
		Assert.True(detail.spriteButtonPrev.activeInHierarchy);
		// Zero points shows the page turn wiped the drawing.
		Assert.Equal(0, line.positionCount);
		Engine.Click(papan);
		Engine.Click(papan);
		Assert.Equal(2, line.positionCount);
		Engine.Click(Scene.Button("suara", 0, -4));
		Assert.Equal("satu", detail.audio.clip.name);

		Engine.Click(detail.spriteButtonPrev);
		Engine.Frame();
		Assert.Equal("0", Scene.Sprite(detail.spriteArab));
		// From page 0, nine clicks reach 9, where next is hidden.
		for (int i = 0; i < 9; i++) Engine.Click(detail.spriteButtonNext);
		Engine.Frame();
		Assert.Equal("9", Scene.Sprite(detail.spriteArab));
		Assert.False(detail.spriteButtonNext.activeInHierarchy);
	}

	[Fact]
	public void AutoplayTurnsAPageEveryTwoSecondsUpToTheLast() {
		DetailMode detail = NumberPages(true);
		Engine.Run(2.1f);
		// intPages counts from 1, so page 2 shows digit 1 after one two-second turn.
		Assert.Equal(2, detail.intPages);
		Engine.Run(20);
		// Twenty more seconds would allow ten turns, yet it stops at page 10, digit 9.
		Assert.Equal(10, detail.intPages);
		Assert.Equal("9", Scene.Sprite(detail.spriteArab));
	}
}
