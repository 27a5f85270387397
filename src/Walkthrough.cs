/*
 * Clicking this object's collider opens an external web page in the browser.
 */
using UnityEngine;

public class Walkthrough : MonoBehaviour {
    
  void OnMouseDown ()
	{
		Application.OpenURL ("https://video.example/playlist/walkthrough");
	}
}
