/*
 * Handles taps and clicks on named sprite buttons by raycasting the pointer into the 2D physics
 * world each frame. It then plays the attached sound and, once the clip's length has passed, loads
 * a scene, goes back, quits or opens a web page. Scene buttons come from the button array, while
 * corner, promo and close buttons are matched by fixed object names. The banner ad is hidden on
 * the cross-promo scene and shown elsewhere. Escape goes back to previousScene, or quits from the
 * main menu.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ButtonClick : MonoBehaviour {

	private string clickPosition = string.Empty;
	public Camera mainCamera;
	private static bool promoHasLoaded;
	
	[System.Serializable]
	public class Buttons {
		public string nama;
		public string scene;
	}

	public Buttons[] button;
	public string previousScene=string.Empty;
	private Admob admob;
	public bool useAdmobOnThisScene = true;

	// Use this for initialization
	void Start () {
	}

	void OnGUI() {
		// Checking the static flag first means hideBanner or showBanner is only called when the
		// wanted state differs from the recorded one.
		if(useAdmobOnThisScene) {
			if(Application.loadedLevelName.Equals("cross-promo")) {
				if(!Admob.admobBannerHidden) {
					Admob.hideBanner();
					Admob.admobBannerHidden = true;
				}
			} else {
				if(Admob.admobBannerHidden) {
					Admob.showBanner();
					Admob.admobBannerHidden = false;
				}
			}
		}
	}

	// Update is called once per frame
	void Update () {
		if(useAdmobOnThisScene) {
			if(Application.loadedLevelName.Equals("cross-promo")) {
				if(!Admob.admobBannerHidden) {
					Admob.hideBanner();
					Admob.admobBannerHidden = true;
				}
			} else {
				if(Admob.admobBannerHidden) {
					Admob.showBanner();
					Admob.admobBannerHidden = false;
				}
			}
		}

		// A zero-length ray at the pointer's world position hits the 2D collider under it, or
		// returns a null collider if there is none.
		RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
		
		if (hit.collider != null) {
			// A matching branch ends with the break below, and a name that matches nothing reaches
			// continue and tries the next entry. Fixed-name buttons are therefore checked on the
			// first pass, and with an empty button array nothing in this block responds.
			for(int i=0;i<button.Length;i++) {
				if(hit.collider.gameObject.name == button[i].nama) {
					clickPosition = hit.collider.gameObject.name;
					// Acts only on the frame the mouse button is released or the first touch ends.
					if(Input.GetMouseButtonUp(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended)) {
						StartCoroutine(Animate(hit.collider.gameObject.transform, 0.1f, 0.15f));
						audio.Play();
						if(audio.isPlaying) {
							StartCoroutine(playSoundThenLoad(button[i].scene));
						}
					}
				} else if(hit.collider.gameObject.name.Equals("button_corner_exit")) {
					if(Input.GetMouseButtonUp(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended)) {
						audio.Play();
						if(audio.isPlaying) {
							StartCoroutine(playSoundThenExit());
						}
					}
				} else if(hit.collider.gameObject.name.Equals("button_corner_back")) {
					if(Input.GetMouseButtonUp(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended)) {
						StartCoroutine(Animate(hit.collider.gameObject.transform, 0.1f, 0.15f));
						audio.Play();
						if(audio.isPlaying) {
							StartCoroutine(playSoundThenBack());
						}
					}
				} else if(hit.collider.gameObject.name.Equals("button_corner_facebook")) {
					if(Input.GetMouseButtonUp(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended)) {
						audio.Play();
						if(audio.isPlaying) {
							StartCoroutine(playSoundThenLoadURL("https://www.facebook.com/example.studio"));
						}
					}
				} else if(hit.collider.gameObject.name.Equals("button_corner_googleplay")) {
					if(Input.GetMouseButtonUp(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended)) {
						audio.Play();
						if(audio.isPlaying) {
							StartCoroutine(playSoundThenLoadURL("https://play.google.com/store/apps/developer?id=Example%20Studio"));
						}
					}
				} else if(hit.collider.gameObject.name.Equals("button_corner_rate")) {
					if(Input.GetMouseButtonUp(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended)) {
						audio.Play();
						if(audio.isPlaying) {
							StartCoroutine(playSoundThenLoadURL("https://play.google.com/store/apps/details?id=com.example.belajarmembaca"));
						}
					}
				} else if(hit.collider.gameObject.name.Equals("button_close_promo")) {
					if(Input.GetMouseButtonUp(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended)) {
						audio.Play();
						if(audio.isPlaying) {
							StartCoroutine(playSoundThenLoad("main menu"));
						}
					}
				} else if(hit.collider.gameObject.name.Equals("cross-promo")) {
					if(Input.GetMouseButtonUp(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended)) {
						audio.Play();
						if(audio.isPlaying) {
							StartCoroutine(playSoundThenLoadURL("https://play.google.com/store/apps/details?id=com.example.belajaralquran"));
						}
					}
				} else {
					continue;
				}
				break;
			} 
		}

		if(Input.GetKeyDown(KeyCode.Escape)) {
			if(Application.loadedLevelName.Equals("main menu")) {
				StartCoroutine(playSoundThenExit());
			} else {
				Application.LoadLevel(previousScene);
			}
		}
	}

	/// <summary>
	/// Waits the clip's full length before loading so the click sound can finish; the clip is
	/// restarted here, so the wait counts from this call.
	/// </summary>
	IEnumerator playSoundThenLoad(string level) {
		audio.Play();
		yield return new WaitForSeconds(audio.clip.length);
		Application.LoadLevel(level);
	}

	IEnumerator playSoundThenExit() {
		audio.Play();
		yield return new WaitForSeconds(audio.clip.length);
		Application.Quit();
	}

	IEnumerator playSoundThenBack() {
		audio.Play();
		yield return new WaitForSeconds(audio.clip.length);
		// The interstitial is shown only when going back to a scene whose name contains select
		// menu and ads are enabled on this scene.
		if(previousScene.Contains("select menu") && useAdmobOnThisScene) {
			Admob.ShowInterstitial();
		}
		Application.LoadLevel(previousScene);
	}

	IEnumerator playSoundThenLoadURL(string url) {
		audio.Play();
		yield return new WaitForSeconds(audio.clip.length);
		Application.OpenURL(url);
	}
	
	/// <summary>
	/// Bounces the transform: t rises by deltaTime / time each frame, and the scale is original ×
	/// (1 + scaleFactor × sin deg), with deg trailing 180 × t by one frame. With 0.1 and 0.15, a
	/// scale of 1 peaks near 1.1 around t = 0.5 and takes about nine frames at 60 fps.
	/// </summary>
	IEnumerator Animate(Transform button, float scaleFactor, float time) {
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
