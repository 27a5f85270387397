using UnityEngine;

public class TutorialDestroyer : MonoBehaviour {
	
	public GameObject tut;
	public GameObject dutap;
	public GameObject obj;

////Once the player hits this object it will destroy the first tutorial box
	public void  OnTriggerEnter2D (Collider2D col){//and activate the double tap
		
		if(col.gameObject.tag == "Player") 
		{
			Destroy(tut);
			// The hint is moved to obj's position, so dutap must already be in the scene.
			dutap.transform.position = obj.transform.position;
		
			
		}	
		
	}
	
	
}
