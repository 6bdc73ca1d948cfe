/*
 * Checks the settings scripts by their visible effects: the volume slider against
 * AudioListener.volume, the mute button against slider, volume and sprite, and the language button
 * against which clip a digit plays. Each test opens a fresh level, builds its objects, clicks or
 * runs frames, then asserts. The static fields these scripts share outlive a level, so a test that
 * depends on them sets them first.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SettingTests {
	/// <summary>
	/// The slider has no collider, so tests move it by setting its value rather than by clicking.
	/// </summary>
	static GameObject VolumeSlider() {
		GameObject slider = new GameObject("slider");
		slider.AddComponent<Slider>();
		slider.AddComponent<VolumeSetting>();
		return slider;
	}

	[Fact]
	public void SliderSetsTheGameVolumeKeptAcrossScenes() {
		Scene.Open("setting");
		Slider slider = VolumeSlider().GetComponent<Slider>();
		Engine.Frame();
		slider.value = 0.3f;
		Engine.Frame();
		Assert.Equal(0.3f, AudioListener.volume);
		// Loading the new level removes the old slider, so a 0.3 read here can only come from
		// state kept across levels.
		Scene.Open("main menu");
		slider = VolumeSlider().GetComponent<Slider>();
		Engine.Frame();
		Assert.Equal(0.3f, slider.value);
	}

	[Fact]
	public void MuteSetsSliderAndVolumeToZeroAndUnmuteGivesTheVolumeBack() {
		Scene.Open("setting");
		// Preset so the first click always starts from unmuted at 0.8, whatever an earlier test
		// left.
		VolumeSetting.volume = 0.8f;
		ButtonMute.mute = false;
		GameObject slider = VolumeSlider();
		Sprite[] sprites = Scene.Sprites("soundOn", "soundOff");
		ButtonMute mute = Scene.Script<ButtonMute>("mute", m => { m.volumeSlider = slider; m.soundOn = sprites[0]; m.soundOff = sprites[1]; });
		Engine.Click(mute.gameObject);
		Assert.Equal(0, slider.GetComponent<Slider>().value);
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("soundOff", Scene.Sprite(mute.gameObject));
		Engine.Click(mute.gameObject);
		Assert.Equal(0.8f, VolumeSetting.volume);
		Assert.Equal(0.8f, AudioListener.volume);
		Assert.Equal("soundOn", Scene.Sprite(mute.gameObject));
	}

	[Fact]
	public void LanguageClickMakesTheNumbersSpeakEnglish() {
		Scene.Open("angka");
		// At (-5, 50), apart from the digit button at (1, 0), so each click lands on one object.
		LanguageSetting bahasa = Scene.Script<LanguageSetting>("bahasa", null, -5);
		MengenalAngka angka = Scene.Script<MengenalAngka>("angka", a => {
			a.audioIndo = Scene.Clips("satu", "dua");
			a.audioEnglish = Scene.Clips("one", "two");
			a.audioList = new[] { new MengenalAngka.AudioList(), new MengenalAngka.AudioList() };
		});
		Engine.Click(bahasa.gameObject);
		Engine.Click(Scene.Button("2", 1, 0));
		Assert.Equal("English", LanguageSetting.language);
		// Button "2" plays the second clip, "two", once English is chosen.
		Assert.Equal("two", angka.audio.clip.name);
		Assert.True(angka.audio.isPlaying);
	}
}
