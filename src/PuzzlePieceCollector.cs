/*
 * Plays puzzleSound and destroys any collider tagged Puzzle that enters this trigger.
 */
using UnityEngine;


public class PuzzlePieceCollector : MonoBehaviour {
	
	public AudioClip puzzleSound;

	public void OnTriggerEnter2D (Collider2D col) {
		
		if(col.gameObject.tag == "Puzzle") {
			audio.PlayOneShot (puzzleSound);
			Destroy(col.gameObject);
		}
	
		
	}
		
}
