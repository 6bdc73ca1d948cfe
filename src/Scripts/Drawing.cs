/*
 * Each frame the left button is held, appends the mouse's world point to the LineRenderer. Setting
 * the static clear empties the line on the next Update.
 */
using UnityEngine;
using System.Collections;

public class Drawing : MonoBehaviour {
	public static bool clear;
	private LineRenderer lineRenderer;
	private int jumlahTitik;

	void Start () {
		lineRenderer = GetComponent<LineRenderer>();
	}

	void Update () {
		if(clear) {
			jumlahTitik = 0;
			lineRenderer.SetVertexCount(0);
			clear = false;
		}
		if(Input.GetMouseButton(0)) {
			jumlahTitik++;
			lineRenderer.SetVertexCount(jumlahTitik);
			lineRenderer.SetPosition(jumlahTitik - 1, Camera.main.ScreenToWorldPoint(Input.mousePosition));
		}
	}
}
