using UnityEngine;
public class TutorialCleaner : MonoBehaviour {

	public GameObject tut; //Tutorial box one
	public GameObject tut2;//Tutorial box two
	public GameObject tutmover1;//Tutorial box tree
	public GameObject tutmover2;//Tutorial box four
	public GameObject tutmover3;//Tutorial box five

////Once the player hits this object it will destroy all 5 tutorial boxes for level one.
	public void  OnTriggerEnter2D (Collider2D col){
			
			// Only objects tagged Player clear the boxes; all five go on the same contact.
			if(col.gameObject.tag == "Player") 
			{
				Destroy(tut);
				Destroy(tut2);
				Destroy(tutmover1);
				Destroy(tutmover2);
				Destroy(tutmover3);
			}	
	}


}
