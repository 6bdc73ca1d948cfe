/*
 * When clicked, this loads levelName after a short bounce and sound, or quits the application at
 * once when marked as an exit button.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ButtonScene : MonoBehaviour {
	private List<Transform> animations;
	public string levelName;
	public bool isExitButton;
	public bool loadInterstitialAds;

	void OnMouseOver() {
		if(Input.GetMouseButtonDown(0)) {
			if(!isExitButton) {
				StartCoroutine(Animate(transform, 0.1f, 0.15f, levelName));
			} else {
				Application.Quit();
			}
		}
	}

	IEnumerator Animate(Transform button, float scaleFactor, float time, string levelname) {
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
		// An empty levelName makes the button bounce and play its sound without changing scene.
		// The check reads the field while the load uses the argument passed from OnMouseOver,
		// which holds the same value.
		if(!levelName.Equals(string.Empty))
			Application.LoadLevel(levelname);
	}

}
