using UnityEngine;
using Xunit;

public class ButtonTests {
	static ButtonClick Menu(string previousScene) {
		return Scene.Script<ButtonClick>("menu", b => {
			b.button = new[] { new ButtonClick.Buttons { nama = "button_huruf", scene = "huruf" } };
			b.previousScene = previousScene;
		});
	}

	[Fact]
	public void MenuButtonLoadsItsSceneAfterTheClickSoundAndBackLoadsThePreviousScene() {
		Scene.Open("main menu");
		Menu("");
		Engine.Click(Scene.Button("button_huruf", 2, 0));
		Assert.Equal("main menu", Application.loadedLevelName);
		Engine.Run(0.3f);
		Assert.Equal("huruf", Application.loadedLevelName);

		Scene.Open("huruf");
		Menu("main menu");
		Engine.Click(Scene.Button("button_corner_back", 2, 0));
		Engine.Run(0.3f);
		Assert.Equal("main menu", Application.loadedLevelName);
	}
}
