/*
 * On click, this plays the sound, shows an interstitial ad when enabled, bounces the button and
 * then loads the scene named by Scoreboard.previousScene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ButtonReload : MonoBehaviour {
	public bool loadInterstitialAds;

	void OnMouseOver() {
		if(Input.GetMouseButtonDown(0)) {
			// The scene name is read at click time and passed in, so the coroutine loads that
			// value even if the static changes during the bounce.
			StartCoroutine(Animate(transform, 0.1f, 0.15f, Scoreboard.previousScene));
		}
	}

	IEnumerator Animate(Transform button, float scaleFactor, float time, string levelname) {
		audio.Play();
		// The ad is skipped when Admob.interstitial is null.
		if(loadInterstitialAds && Admob.interstitial != null) {
			Admob.ShowInterstitial();
		}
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
		Application.LoadLevel(levelname);
	}
}
