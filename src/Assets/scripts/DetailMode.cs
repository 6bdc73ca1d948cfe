/*
 * Shows one sprite per page from a set that Awake loads from Resources according to mode, with
 * intPages as the 1-based page number shared by Update, Autoplay and PlaySound. Each frame Update
 * draws the current page's sprite on spriteArab, hides next or prev at the ends, and checks for a
 * release on next, prev or the "suara" object under the pointer. A page turn pulses the tapped
 * button and sets Drawing.clear; "suara" plays the current page's sound.
 */
using UnityEngine;
using System.Collections;

public class DetailMode : MonoBehaviour {
	public ModeEnum mode;
	public Sprite[] listSpriteHijaiyah;
	public Sprite[] listSpriteLatin;

	public GameObject spriteButtonNext;
	public GameObject spriteButtonPrev;
	public UnityEngine.UI.Text textLatin;
	public GameObject spriteArab;

	public bool boolAutoplayMode;
	public AudioClip audioClickButton;

	public Object[] ArabSound;
	public Object[] spriteMenulis;

	/// <summary>
	/// Update reads listSpriteHijaiyah[intPages - 1], so this must stay between 1 and the sprite
	/// count.
	/// </summary>
	public int intPages = 1;


	public enum ModeEnum
	{
		HIJAIYAH,
		FATKHA,
		KASROH,
		DUMMA,
		FATKHATAIN,
		KASROHTAIN,
		DUMMATAIN,
		MENULIS_HIJAIYAH,
		MENULIS_ALPHABET,
		MENULIS_ANGKA
	}

	void Awake()
	{
		if (mode == ModeEnum.MENULIS_HIJAIYAH) {
			listSpriteHijaiyah = Resources.LoadAll<Sprite> ("menulis");
		} else if (mode == ModeEnum.MENULIS_ALPHABET) {
			listSpriteHijaiyah = Resources.LoadAll<Sprite> ("menulis/huruf");	
		} else if (mode == ModeEnum.MENULIS_ANGKA) {
			listSpriteHijaiyah = Resources.LoadAll<Sprite> ("menulis/angka");	
		}else {
			listSpriteHijaiyah = Resources.LoadAll<Sprite> ("Hijaiyah_fill_sprite");
		}
		if (boolAutoplayMode)
			this.StartCoroutine(Autoplay());
			
	}

	// Update is called once per frame
	void Update () {
		spriteArab.GetComponent<SpriteRenderer>().sprite = listSpriteHijaiyah[intPages - 1];



		// At the last page only next is hidden, and at page 1 only prev; both come back on a
		// middle page. E.g. with 3 sprites, page 3 shows sprite index 2 and hides next.
		if (intPages == listSpriteHijaiyah.Length)
		{
			spriteButtonNext.SetActive(false);
		}
		else if (intPages == 1)
		{
			spriteButtonPrev.SetActive(false);
		}
		else
		{
			spriteButtonNext.SetActive(true);
			spriteButtonPrev.SetActive(true);
		}

		// A zero-length ray from the pointer's world position returns whichever 2D collider lies
		// under it.
		RaycastHit2D raycastHit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
		if (raycastHit.collider != null)
		{
			string colliderName = raycastHit.collider.gameObject.name;
			if (colliderName == spriteButtonNext.name)
			{
				// && binds tighter than ||, so this fires on a mouse release or when the first
				// touch ends.
				if (Input.GetMouseButtonUp(0) || Input.touchCount > 0 && (Input.GetTouch(0).phase == TouchPhase.Ended))
				{
					intPages += 1;
					this.StartCoroutine(Animate(raycastHit.collider.gameObject.transform, 0.1f, 0.15f));
					Drawing.clear = true;
				}
			}
			else if (colliderName == spriteButtonPrev.name)
			{
				if (Input.GetMouseButtonUp(0) || Input.touchCount > 0 && (Input.GetTouch(0).phase == TouchPhase.Ended))
				{
					intPages -= 1;
					this.StartCoroutine(Animate(raycastHit.collider.gameObject.transform, 0.1f, 0.15f));
					Drawing.clear = true;
				}
			}
			else if (colliderName == "suara")
			{
				if (Input.GetMouseButtonUp(0) || Input.touchCount > 0 && (Input.GetTouch(0).phase == TouchPhase.Ended))
				{
					this.StartCoroutine(PlaySound(raycastHit.collider.gameObject.transform));
				}
			}
		}


	}

	IEnumerator Animate (Transform button, float scaleFactor, float time)
	{
		audio.Play ();
		Vector3 originalScale = button.localScale;

		float rate = 1.0f / time;
		float t = 0.0f;
		float d = 0.0f;

		while (t < 1.0f) {
			t += Time.deltaTime * rate;
			// Scale is original × (1 + scaleFactor × sin d°), with d from the previous step, so it
			// swells and returns over time seconds; with 0.1 and 0.15 it peaks near 1.1× about
			// 0.075 s in.
			button.localScale = originalScale + originalScale * (scaleFactor * Mathf.Sin (d * Mathf.Deg2Rad));
			d = 180.0f * t;    
			yield return new WaitForEndOfFrame ();
		}

		button.localScale = originalScale;
	}

	IEnumerator Autoplay ()
	{
		// Advances one page every 2 seconds and stops at the last one; from page 1 with 3 sprites,
		// page 2 comes at 2 s and page 3 at 4 s.
		while (intPages != listSpriteHijaiyah.Length) {
			yield return new WaitForSeconds (2.0f);
			intPages++;
		}
	}
	IEnumerator PlaySound(Transform tf)
	{
		// Animate runs up to its first yield now, so its Play call uses the old clip before the
		// switch below restarts playback with the page's sound; ArabSound needs an entry for every
		// page.
		this.StartCoroutine(Animate(tf, 0.1f, 0.15f));
		audio.clip = (AudioClip)ArabSound[intPages - 1];
		audio.Play();

		yield return new WaitForSeconds(1.0f);

		audio.clip = audioClickButton;
	}
}
