/*
 * Opens an external web page when this object's collider is clicked.
 */
using UnityEngine;

public class Twitter : MonoBehaviour {
    
  void OnMouseDown ()
	{
		Application.OpenURL ("https://social.example/studio-page");
	}
}
