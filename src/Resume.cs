/*
 * Resumes play when clicked: restores normal time, switches back to the first camera, shows the
 * wolf and health objects, and hides the menu and link buttons.
 */
using UnityEngine;


[System.Serializable]
public class Resume : MonoBehaviour
{	
	
	public Camera cam1; 
	public Camera cam2; 
	 
	public GameObject Wolf; 
	public GameObject Health; 

	public GameObject Retry; 
	public GameObject Quit; 
	public GameObject Menu; 
	public GameObject Walkthrough; 
	public GameObject FB; 
	public GameObject twitter; 
	
	public virtual void Start () {

	}
	
	public virtual void OnMouseDown()
	{
		
		// Restores normal time speed so time-scaled movement and physics run again.
		Time.timeScale=1;
		cam1.enabled = true;
		cam2.enabled = false;
		Health.SetActive(true);
		Wolf.SetActive(true);
		
		this.Retry.SetActive(false);
		this.Quit.SetActive(false);
		Menu.SetActive(false);
		this.Walkthrough.SetActive(false);
		this.FB.SetActive(false);
		twitter.SetActive(false);
	}
	
	
	public virtual void Main () {
	}
}
