/*
 * Turns tapped animal sprites into counting numbers. Start records every object named exactly
 * namaHewan with its scale and rotation. Each new tap on an object whose name contains namaHewan
 * (and not "button") gives it angka[index]'s sprite, a fixed scale and a forward-facing rotation,
 * and plays that entry's clip in the chosen language, so the animals are numbered in tap order.
 * OnDisable restores the sprites, scales and rotations and clears the tally.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class HitungBinatang : MonoBehaviour 
{
	public Angka[] angka;
	public string namaHewan;
	private int index;
	public AudioClip audioClipDefault;

	private SpriteRenderer spriteRenderer;
	public Sprite tempSpriteHewan;
	private List<GameObject> tempGameobjectBinatang = new List<GameObject>();
	private List<GameObject> listNumberCollider = new List<GameObject>();
	private List<Vector3> listNumberSpriteSizes = new List<Vector3>();
	private List<Quaternion> listNumberSpriteRotation = new List<Quaternion>();
	private bool hasLaunched;

	void Start()
	{
		// FindObjectsOfType returns only active objects, and exact name equality is required here,
		// so only these are restored in OnDisable.
		foreach (GameObject go in (GameObject[]) FindObjectsOfType (typeof(GameObject)))
		{
			if(go.name == namaHewan)
			{
				tempGameobjectBinatang.Add(go);
				listNumberSpriteSizes.Add(go.transform.localScale);
				listNumberSpriteRotation.Add(go.transform.localRotation);
			}
		}
	}

	void OnDisable()
	{
		// hasLaunched is set by any non-button tap, so the restore is skipped if nothing was
		// tapped.
		if(hasLaunched)
		{
			for(int i = 0; i < tempGameobjectBinatang.Count; i++)
			{
				spriteRenderer = tempGameobjectBinatang[i].GetComponent<SpriteRenderer>();
				spriteRenderer.sprite = tempSpriteHewan;
				tempGameobjectBinatang[i].transform.localScale = listNumberSpriteSizes[i];
				tempGameobjectBinatang[i].transform.localRotation = listNumberSpriteRotation[i];
			}
			index = 0;
			listNumberCollider.Clear();
		}
	}
		
	void Update () 
	{
		RaycastHit2D raycastHit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
		if(raycastHit.collider != null)
		{
			if(Input.GetMouseButtonUp(0) || Input.touchCount > 0 && (Input.GetTouch(0).phase == TouchPhase.Ended))
			{
				if(!raycastHit.collider.gameObject.name.Contains("button"))
				{
					hasLaunched = true;
					if(raycastHit.collider.gameObject.name.Contains(namaHewan))
					{
						// Each animal is numbered once; index counts accepted taps, so angka needs
						// an entry for every animal.
						if(listNumberCollider.Contains(raycastHit.collider.gameObject))
						{
							return;
						}
						listNumberCollider.Add(raycastHit.collider.gameObject);
						Debug.Log(raycastHit.collider.gameObject.name);
						spriteRenderer = raycastHit.collider.gameObject.GetComponent<SpriteRenderer>();
						spriteRenderer.sprite = angka[index].sprite;

						Debug.Log(raycastHit.collider.gameObject.transform.rotation.y);
						// A rotation quaternion with y equal to 1 is a 180° turn about Y, which
						// this undoes so the number faces forward.
						if(raycastHit.collider.gameObject.transform.rotation.y == 1.0f)
						{
							raycastHit.collider.gameObject.transform.Rotate(new Vector3(0, -180));
						}
						raycastHit.collider.gameObject.transform.localScale = new Vector3(1.301455f, 1.301455f);

						if(angka[index].audioIndo != null)
						{

							if(!LanguageSetting.language.Equals("Indonesia")) {
								audio.clip = angka[index].audioEnglish;
							}
							else {
						
								audio.clip = angka[index].audioIndo;
							}
							this.StartCoroutine(playSoundThenSetDefault());
						}
						index++;
					}
				}
			}
		}
	}

	IEnumerator playSoundThenSetDefault() 
	{
		audio.Play();
		
		yield return new WaitForSeconds(audio.clip.length);
		
		audio.clip = audioClipDefault;
	}

	[System.Serializable]
	public class Angka
	{
		public Sprite sprite;
		public AudioClip audioIndo;
		public AudioClip audioEnglish;
	}

	public class NumberCollider
	{
		private GameObject gameobjectCollider;
		private bool isUsed = false;
	}
}
