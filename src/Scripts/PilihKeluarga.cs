/*
 * Plays a family member's name when its object is tapped, and shows only the matching keluarga_
 * object. Entry i of anggotaKeluarga pairs with the object keluarga_(i + 1), and Start shows the
 * first one.
 */
using UnityEngine;

public class PilihKeluarga : MonoBehaviour {
	public Anggota[] anggotaKeluarga;
	public Camera mainCamera;
	
	[System.Serializable]
	public class Anggota {
		public string name;
		public AudioClip audioName;
	}
	
	// Use this for initialization
	void Start () {
		selectAnggota(1);
	}
	
	// Update is called once per frame
	void Update () {
		RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
		
		if (hit.collider != null) {
			for(int i=0;i<anggotaKeluarga.Length;i++) {
				if(hit.collider.gameObject.name == anggotaKeluarga[i].name) {
					if(Input.GetMouseButtonUp(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended)) {
						// A tap while a name is still playing is ignored, so the shown member
						// cannot change mid-clip.
						if(!audio.isPlaying) {
							audio.clip = anggotaKeluarga[i].audioName;
							audio.Play();
							selectAnggota(i+1);
						}
					}
				}
			}
		}
	}
	
	void selectAnggota(int anggota) {
		for(int i=1;i<=anggotaKeluarga.Length;i++) {
			if(i!=anggota) {
				// Every object from keluarga_1 to keluarga_N must exist, with N the array length.
				// Unselected ones are hidden by zero scale, not deactivated.
				GameObject.Find("keluarga_"+i).transform.localScale = new Vector3(0f,0f,0f);
			} else {
				GameObject.Find("keluarga_"+i).transform.localScale = new Vector3(1f,1f,0f);
			}
		}
	}
}
