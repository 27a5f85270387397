/*
 * Fades a poem in while the player is inside this trigger and out when they leave, draining
 * HealthScript.val by 0.04 per second while they stay.
 */
using UnityEngine;

[System.Serializable]
public class Poem : UnityEngine.MonoBehaviour {
	public Animator anim;
	public void  OnTriggerEnter2D( Collider2D Col){
		
		if(Col.tag=="Player"){
				
				anim.Play("Poem_FadeIn");
				
			}
	}
	public void  OnTriggerExit2D( Collider2D Col){
		
		if(Col.tag=="Player"){
				
				anim.Play("poem_FadeOut");
				
			}
		
	}
	
	public void OnTriggerStay2D( Collider2D Col){
		
		if(Col.tag=="Player"){
				
				HealthScript.val -= Time.deltaTime*0.04f;
				
				
			}
	}
}
