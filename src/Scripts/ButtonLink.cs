/*
 * Clicking the object bounces it and plays its sound, and once the clip's length has passed it
 * opens url through Application.OpenURL.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ButtonLink : MonoBehaviour {
	private List<Transform> animations;
	public string url;
	public bool isExitButton;
	public static string currentPage = "1";

	/// <summary>
	/// OnMouseOver runs every frame while the pointer is over the collider, so checking
	/// GetMouseButtonDown inside it reacts once per press.
	/// </summary>
	void OnMouseOver() {
		if(Input.GetMouseButtonDown(0)) {
			StartCoroutine(playSoundThenLoadURL(url, gameObject.transform));
		}
	}
	
	IEnumerator playSoundThenLoadURL(string url, Transform button) {
		StartCoroutine(Animate(button, 0.1f, 0.15f));
		audio.Play();
		yield return new WaitForSeconds(audio.clip.length);
		Application.OpenURL(url);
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
