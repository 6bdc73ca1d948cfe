/*
 * Fits the camera's viewport to 16:9 at start, adding bars top and bottom on narrower screens and
 * at the sides on wider ones.
 */
using UnityEngine;

public class CameraAspectRatio : MonoBehaviour {
	
	void Start () {
		float targetaspect = 16.0f / 9.0f;
		float windowaspect = (float)Screen.width / Screen.height;
		float scaleheight = windowaspect / targetaspect;
		Camera camera = GetComponent<Camera>();
		
		// Example: 1024×768 gives 1.333 / 1.778 = 0.75, so the viewport is 0.75 high and starts at
		// y 0.125.
		if (scaleheight < 1.0f)
		{  
			Rect rect = camera.rect;
			rect.width = 1.0f;
			rect.height = scaleheight;
			rect.x = 0;
			rect.y = (1.0f - scaleheight) / 2.0f;
			camera.rect = rect;
		}
		else 
		{
			// Example: at 2560×1080 scaleheight is about 1.333, giving a width of 0.75 starting at
			// x 0.125.
			float scalewidth = 1.0f / scaleheight;
			Rect rect = camera.rect;
			rect.width = scalewidth;
			rect.height = 1.0f;
			rect.x = (1.0f - scalewidth) / 2.0f;
			rect.y = 0;
			camera.rect = rect;
		}
	}	
}
