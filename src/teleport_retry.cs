/*
 * Teleports the player on a double click. Two mouse releases on this object less than 0.4 seconds
 * apart set flag and lock out further clicks. While flag is set, a Player-tagged collider entering
 * or staying in the trigger makes teleport_me play the teleport trigger and sound and create a
 * fader with alpha 0. Update then darkens that fader each frame and reloads
 * LevelScript.LevelPlayed once alpha reaches 0.6. Leaving the trigger clears flag.
 */
using System;
using UnityEngine;

[Serializable]
public class teleport_retry : MonoBehaviour
{
	public GameObject target ;
	public bool jump ;
	public GameObject other ;
	public float doubleClickStart = -1.0f ;
	public bool disableClicks ;
	public Vector2 mouseposition ;
	public bool flag ;
	public Animator anim ;
	public bool teleport ;
	public AudioClip teleportSound;
	public GameObject Screen_fader_prefab1;
	public GameObject Screen_fader;
	public float fadeSpeed = 1.6f;
	
		
	public virtual void Start ()
	{
		other = GameObject.FindGameObjectWithTag("Player");
		anim =(Animator) this.GetComponent("Animator");
	}
	
	public virtual void  OnMouseUp (){
		if(disableClicks)
			return;
		// doubleClickStart starts at -1, so the first click only records its time; a second click
		// 0.3 seconds later passes both tests.
		if((0.0F < doubleClickStart) && (Time.time - doubleClickStart < 0.4F))
		{
			
			OnDoubleClick();
			// lockClicks then ignores further clicks, so the teleport fires once.
			doubleClickStart = -1.0F;
			lockClicks();
		}
		else
			doubleClickStart = Time.time;
	}
	
	public virtual void lockClicks ()
	{
		disableClicks = true;
	}
	
	public virtual void OnDoubleClick (){
		Debug.Log("check");
		mouseposition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		flag = true;
	}
	
	public virtual void OnTriggerStay2D (Collider2D other)
	{
		if (other.tag =="Player" && flag)
		{
			// wait sets teleport just before teleport_me checks it, and teleport_me clears it
			// again, so each pass fires the effects once.
			wait();
			teleport_me();
			flag = false;
		}
	}
	
	public virtual void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag =="Player" && flag)
		{
			wait();
			teleport_me();
			flag = false;
		}
	}
	
	public virtual void OnTriggerExit2D (Collider2D other)
	{
		if (other.tag =="Player" && flag)
		{
			flag = false;
		}
	}
	
	public virtual void wait ()
	{
		teleport = true;
	}
	
	public virtual void teleport_me ()
	{
		Debug.Log("called teleport");
		if (teleport)
		{
			anim.SetTrigger("teleport_in");
			audio.PlayOneShot(teleportSound);
			// flag is cleared right after this and clicks stay locked, so one double click creates
			// at most one fader.
			Screen_fader = (GameObject)Instantiate(Screen_fader_prefab1, new Vector2(0, -4), Quaternion.identity);
			var color = Screen_fader.guiTexture.color;
			color.a = 0;
			Screen_fader.guiTexture.color = color;
		}
		else
		{
			Debug.Log("teleport is not true");
		}

		teleport = false;
	}
	
	public virtual void FadeToBlack (){
		Debug.Log("called");
		Screen_fader.guiTexture.color = Color.Lerp(Screen_fader.guiTexture.color, Color.black, fadeSpeed * Time.deltaTime);
	}

	public virtual void EndScene (){
		Debug.Log("it goes here");
		Screen_fader.guiTexture.enabled = true;
		FadeToBlack();
		// With fadeSpeed 1.6 at 30 fps each step closes about 5.3% of the gap to black, so alpha
		// goes from 0 to 0.6 in roughly 17 frames.
		if(Screen_fader.guiTexture.color.a>=0.6f){
			Debug.Log(LevelScript.LevelPlayed);
			Application.LoadLevel(LevelScript.LevelPlayed);
		}
	}
	
	
	public virtual void Update (){
		if(Screen_fader != null)
		    EndScene();
	}
}
