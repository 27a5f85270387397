/*
 * Fades the screen to black and loads the Game Over scene after the white wolf dies. Start sets
 * the fader prefab's alpha to 0. While white_wolf_death.white_wolf_dead is set, Update starts
 * EndScene; EndScene waits 2 seconds, creates the fader if none exists and darkens it by one Lerp
 * step.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class endscene : MonoBehaviour
{
	public GameObject Screen_fader_prefab;
	public GameObject Screen_fader;
	public float fadeSpeed = 0.5f;
	private bool sceneStarting = true;
	
	public virtual void Start (){
		var color = Screen_fader_prefab.guiTexture.color;
		color.a = 0;
		Screen_fader_prefab.guiTexture.color = color;
	}
	
	public virtual void  Update (){
		// Starts another EndScene routine on every frame the flag stays set, which lasts until the
		// first routine clears it after its 2-second wait.
		if(white_wolf_death.white_wolf_dead)
			StartCoroutine( EndScene() );
	}
	
	public virtual void StartScene ()
	{
		FadeToClear();
		
		if(guiTexture.color.a > 0.05f)
		{
			Screen_fader.guiTexture.color = Color.clear;
			Screen_fader.guiTexture.enabled = false;
			sceneStarting = false;
		}
	}
	
	public virtual System.Collections.IEnumerator EndScene (){
		yield return new WaitForSeconds(2f);
		if(Screen_fader == null){
			Screen_fader = (GameObject)Instantiate(Screen_fader_prefab, new Vector2(0, -4), Quaternion.identity);
		}		

		Debug.Log(white_wolf_death.white_wolf_dead + "white wolf is dead" + Screen_fader.guiTexture.color.a);
		Debug.Log("it goes here");
		Screen_fader.guiTexture.enabled = true;

		FadeToBlack ();

		// Each routine moves alpha fadeSpeed*deltaTime*5 of the way to black, about 0.5*0.033*5 ≈
		// 0.08 from 0 at 30 fps; the steps of the queued routines add up, and Game Over loads once
		// one of them sees alpha at 0.5 or more.
		if(Screen_fader.guiTexture.color.a>=0.5f){
			Application.LoadLevel("Game Over");
		}
		white_wolf_death.white_wolf_dead = false;
	}
	
	public virtual void FadeToClear(){
		Screen_fader.guiTexture.color = Color.Lerp(Screen_fader.guiTexture.color, Color.clear, fadeSpeed * Time.deltaTime* 5);
	}
	
	public virtual void FadeToBlack(){
		Debug.Log("called");
		Screen_fader.guiTexture.color = Color.Lerp(Screen_fader.guiTexture.color, Color.black, fadeSpeed * Time.deltaTime* 5);
	}
}
