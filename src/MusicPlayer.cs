using UnityEngine;

[System.Serializable]
public class MusicPlayer : UnityEngine.MonoBehaviour {
	
	public AudioClip otherClip;
	
	// Use this for initialization
	public void Start () {
		// The player persists across scene loads. After the first clip ends, otherClip restarts
		// whenever playback stops.
		DontDestroyOnLoad (gameObject);
	}
	
	
	
	// Update is called once per frame
	public void Update () {
		// if the song is over then play the next clip
		if (!audio.isPlaying){
			audio.clip = otherClip; 
			audio.Play();
		}
	}
}
