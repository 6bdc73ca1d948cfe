/*
 * A left click on this object's collider flips the shared static language between Indonesia and
 * English.
 */
using UnityEngine;
using System.Collections;

public class LanguageSetting : MonoBehaviour {
	public static string language = "Indonesia";

	void OnMouseOver () {
		if(Input.GetMouseButtonDown(0)) {
			if(language.Equals("Indonesia"))
				language = "English";
			else
				language = "Indonesia";
		}
	}
}
