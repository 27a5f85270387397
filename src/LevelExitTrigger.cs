using UnityEngine;

public class LevelExitTrigger : MonoBehaviour {

	public AudioClip TeleOutSound;

	public void  OnTriggerEnter2D (Collider2D col){  //Once the player is in the triggered zone the next level in the build settings is loaded
		if(col.gameObject.name == "White Wolf") {
			audio.PlayOneShot (TeleOutSound);
			// Incremented before loading, so the next build index is the one that loads.
			LevelScript.LevelPlayed ++;
			Application.LoadLevel(LevelScript.LevelPlayed);
		}
	}
	
}
