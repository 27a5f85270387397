/*
 * Covers the screen with its GUI texture and fades it toward clear each frame at scene start. It
 * disables the texture once alpha is 0.05 or less. EndScene fades it back toward black and loads
 * the previous scene by build index once alpha reaches 0.95.
 */
using System;
using UnityEngine;

[Serializable]
public class screen_fader : MonoBehaviour
{
	
	public float fadeSpeed = 1.5f;
	private bool sceneStarting = true;

	
	public virtual void Awake (){
		guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
	}
	
	public virtual void  Update (){
		if(sceneStarting)
			StartScene();
	}

	
	public virtual void FadeToClear ()
	{
		// Each step closes fadeSpeed*deltaTime of the gap: at 1.5 and 30 fps that is 5% a frame,
		// so alpha 1 falls to 0.05 or less after about 59 frames.
		guiTexture.color = Color.Lerp(guiTexture.color, Color.clear, fadeSpeed * Time.deltaTime);
	}
	
	public virtual void FadeToBlack (){
		guiTexture.color = Color.Lerp(guiTexture.color, Color.black, fadeSpeed * Time.deltaTime);
	}

	public virtual void StartScene ()
	{
		FadeToClear();
		if(guiTexture.color.a <= 0.05f)
		{
			guiTexture.color = Color.clear;
			guiTexture.enabled = false;
			sceneStarting = false;
		}
	}
	
	public virtual void EndScene (){
		Debug.Log("it goes here");
		guiTexture.enabled = true;
		FadeToBlack();
		if(guiTexture.color.a>=0.95f){
			Application.LoadLevel(Application.loadedLevel-1);
		}
	}
}
