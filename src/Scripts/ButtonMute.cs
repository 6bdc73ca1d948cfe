/*
 * Toggles mute by zeroing VolumeSetting.volume and the linked UI slider, and restores the
 * remembered volume on unmute. The mute flag and saved volume are static, so every instance shares
 * them and they persist across scene loads. The icon follows the slider value every frame.
 */
using UnityEngine;
using System.Collections;

public class ButtonMute : MonoBehaviour {
	public static bool mute = false;
	public Sprite soundOn;
	public Sprite soundOff;
	private static float volumeTemp;
	public GameObject volumeSlider;
	// Use this for initialization
	void Start () {
		// Capturing the volume only while unmuted keeps the saved value from being overwritten
		// with 0 when a scene loads in the muted state.
		if(!mute)
			volumeTemp = VolumeSetting.volume;
	}
	
	void OnMouseOver () {
		if(Input.GetMouseButtonDown(0)) {
			StartCoroutine(Animate(transform, 0.1f, 0.15f));
			// Example: at volume 0.7, muting stores 0.7 and sets slider and volume to 0, and
			// unmuting writes 0.7 back to both.
			if(!mute) {
				mute = true;
				volumeTemp = VolumeSetting.volume;
				volumeSlider.GetComponent<UnityEngine.UI.Slider>().value = 0;
				VolumeSetting.volume = 0;
			} else {
				mute = false;
				volumeSlider.GetComponent<UnityEngine.UI.Slider>().value = volumeTemp;
				VolumeSetting.volume = volumeTemp;
			}
		}
	}
	
	void Update() {
		// Reads the slider rather than the mute flag, so dragging the slider to 0 also shows the
		// off sprite.
		if(volumeSlider.GetComponent<UnityEngine.UI.Slider>().value == 0)
			gameObject.GetComponent<SpriteRenderer>().sprite = soundOff;
		else
			gameObject.GetComponent<SpriteRenderer>().sprite = soundOn;
	}

	IEnumerator Animate(Transform button, float scaleFactor, float time) {
		audio.Play();
		Vector3 originalScale = button.localScale;
		float rate = 1.0f / time;
		float t = 0.0f;
		float deg = 0f;
		
		while (t < 1.0f)
		{
			t += Time.deltaTime * rate;
			button.localScale = originalScale + originalScale * (scaleFactor * Mathf.Sin(deg*Mathf.Deg2Rad));
			deg = 180f * t;
			
			
			yield return new WaitForEndOfFrame();
		}
		button.localScale = originalScale;
	}
}
