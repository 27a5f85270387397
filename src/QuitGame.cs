/*
 * Quits the running application when this object's collider is clicked.
 */
using UnityEngine;

[System.Serializable] 
public class QuitGame : MonoBehaviour {

	public virtual void OnMouseDown ()
	{
		Application.Quit();
	}
	public virtual void Main () {
	}
}
