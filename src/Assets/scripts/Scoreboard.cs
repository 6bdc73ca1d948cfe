/*
 * Shows the quiz result handed over through its static fields. Start chooses one to three stars
 * from the wrong-answer count against totalSoal, shows that many of star_1 to star_3 and plays the
 * cheers clip once before switching to the default clip. OnGUI draws the correct and wrong counts
 * as outlined labels in Indonesian or English.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Scoreboard : MonoBehaviour {
	public static int scoreBenar;
	public static int scoreSalah;
	public static int totalSoal;
	private int gotStar;
	public Font font;
	public static string previousScene = string.Empty;

	public AudioClip audioCheers;
	public AudioClip audioDefault;

	private string scoreBenarLang;
	private string scoreSalahLang;

	private List<Vector3> starPosition = new List<Vector3>();

	void Start () 
	{
		Debug.Log ("Skor Benar: " + scoreBenar + " Skor salah: " + scoreSalah);

		// With totalSoal 10 (half is 5 by integer division), 10 or more wrong gives 1 star, 6–9
		// gives 2 and 0–5 gives 3.
		if (scoreSalah >= totalSoal) {
			gotStar = 1;
		} else if (scoreSalah > totalSoal / 2){
			gotStar = 2;
		} else {
			gotStar = 3;
		}
		// Positions must be read before ShowStar moves every star to x = -200 and puts back only
		// the first nStar.
		getStarPosition ();
		ShowStar (gotStar);

		this.StartCoroutine (playSoundThenSetDefault ());
	}
	
	void OnGUI () 
	{
		if (LanguageSetting.language.Equals ("Indonesia")) {
			scoreBenarLang = "Jawaban Benar: ";
			scoreSalahLang = "Jawaban Salah: ";
		} else {
			scoreBenarLang = "Correct Answer: ";
			scoreSalahLang = "Wrong Answer  : ";
		}

		Color colorText = ConvertColor (189, 117, 13, 255);
		GUIStyle gs = new GUIStyle ();
		gs.fontSize = 25;
		gs.alignment = TextAnchor.MiddleCenter;
		gs.normal.textColor = colorText;
		if (font != null) {
			gs.font = font;
		}
		
		Rect position = new Rect (Screen.width / 2 - 45, Screen.height / 2 - 40, 100, 200);
		DrawOutline (position, scoreBenarLang + scoreBenar, gs, Color.white, colorText);

		Rect position2 = new Rect (Screen.width / 2 - 45, Screen.height / 2 - 5, 100, 200);
		DrawOutline (position2, scoreSalahLang + scoreSalah, gs, Color.white, colorText);
	}

	void Update () 
	{
	}

	private void getStarPosition()
	{
		for(int i = 0; i < 3; i++)
		{
			GameObject gameObjectTemp = GameObject.Find("star_" + (i + 1));
			starPosition.Add(gameObjectTemp.transform.position);
		}
	}

	private void ShowStar(int nStar)
	{
		for (int i = 1; i <= 3; i++) {

			GameObject go = GameObject.Find ("star_" + i);
			Vector3 position = new Vector3 (-200.0f, 0, 0);
			go.transform.position = position;
		}

		for (int i = 1; i <= nStar; i++) {

			GameObject go = GameObject.Find ("star_" + i);
			go.transform.position = starPosition[i - 1];
		}
	}
	
	public static Color ConvertColor(int r, int g, int b, int a) 
	{
		// Maps 0–255 channels to 0–1; 189, 117, 13 becomes about 0.741, 0.459, 0.051.
		return new Color(r / 255f, g / 255f, b / 255f, a / 255f);
	}

	public static void DrawOutline(Rect position, string text, GUIStyle style, Color outColor, Color inColor) {
		// Four labels offset one pixel left, right, up and down form the outline, then the
		// centered label is drawn in inColor; style keeps inColor afterwards.
		style.normal.textColor = outColor;
		position.x--;
		GUI.Label(position, text, style);
		position.x += 2;
		GUI.Label(position, text, style);
		position.x--;
		
		position.y--;
		GUI.Label(position, text, style);
		position.y += 2;
		GUI.Label(position, text, style);
		position.y--;
		
		style.normal.textColor = inColor;
		GUI.Label(position, text, style);
	}

	IEnumerator playSoundThenSetDefault() 
	{
		audio.clip = audioCheers;
		audio.Play();
		
		yield return new WaitForSeconds(audio.clip.length);
		
		audio.clip = audioDefault;
	}
}
