/*
 * Shows one of several page objects at a time and steps through them with NEXT and PREV buttons.
 * The page number is static, so every ButtonPage shares it and it survives scene loads. A click
 * changes it at once, and the newly active page is applied after the bounce and a further 0.2
 * second wait.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ButtonPage : MonoBehaviour {
	public enum ButtonTypes { NEXT, PREV };
	public ButtonTypes buttonType;
	public GameObject[] gameobjectPage;
	private static int page = 1;

	// Use this for initialization
	void Start () {
		ActivatingPage(page);
	}

	void OnMouseOver() {
		if(Input.GetMouseButtonDown(0)) {
			if(buttonType == ButtonTypes.NEXT) {
				// The page stays within 1 to gameobjectPage.Length, and a click at either end does
				// nothing, not even the bounce.
				if(page < gameobjectPage.Length) {
					page++;
					StartCoroutine(Animate(gameObject.transform, 0.1f, 0.15f));
				}
			} else if(buttonType == ButtonTypes.PREV) {
				if(page > 1) {
					page--;
					StartCoroutine(Animate(gameObject.transform, 0.1f, 0.15f));
				}
			}
		}
	}

	void ActivatingPage(int page) {
		foreach(GameObject gameObjects in gameobjectPage) {
			gameObjects.SetActive(false);
		}
		// Page is 1-based, so page 1 activates element 0; every page object is deactivated first.
		gameobjectPage[page-1].SetActive(true);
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
		yield return new WaitForSeconds(0.2f);
		ActivatingPage(page);
	}
}
