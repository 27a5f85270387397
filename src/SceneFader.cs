/*
 * On start, resets the player's animation flag and the health value to 0.17, then spawns a fully
 * opaque screen overlay, fades it toward clear each frame and destroys it once its alpha is at
 * most 0.05.
 */
using System;
using UnityEngine;

[Serializable]
public class SceneFader : MonoBehaviour
{
	public GameObject Screen_fader;

	public float fadeSpeed = 1.5f;

	public GameObject Screen_fader_prefab;

	private bool sceneStarting = true;

	public virtual void Start()
	{
		WhiteWolfMovement.anim_playing = false;
		Screen_fader = (GameObject)UnityEngine.Object.Instantiate(Screen_fader_prefab, new Vector3(0, -4, 10), Quaternion.identity);
		Color color = Screen_fader.guiTexture.color;
		color.a = 1;
		Screen_fader.guiTexture.color = color;
		Debug.Log(Screen_fader.guiTexture.color.a);
		HealthScript.val = 0.17f;
	}

	public virtual void Update()
	{
		// After Destroy the reference compares equal to null, so fading stops once the overlay is
		// gone.
		if (Screen_fader != null)
		{
			StartScene();
		}
	}

	public virtual void StartScene()
	{
		FadeToClear();
		if (Screen_fader.guiTexture.color.a <= 0.05f)
		{
			Screen_fader.guiTexture.color = Color.clear;
			Screen_fader.guiTexture.enabled = false;
			sceneStarting = false;
			UnityEngine.Object.Destroy(Screen_fader);
		}
	}

	public virtual void FadeToClear()
	{
		// Lerp covers a fixed fraction of the remaining alpha each frame: at fadeSpeed 1.5 and 60
		// frames per second, alpha is multiplied by 0.975 per frame and falls from 1 to 0.05 in
		// about 118 frames.
		Screen_fader.guiTexture.color = Color.Lerp(Screen_fader.guiTexture.color, Color.clear, fadeSpeed * Time.deltaTime);
	}
}
