using UnityEngine;

[System.Serializable]
public class LevelUnlocker : UnityEngine.MonoBehaviour {
	
	// Use this for initialization
	public void Start () {
        // Level 1 is marked as unlocked every time this scene starts.
        PlayerPrefs.SetInt("SavedLevel1", 1);
	}
}
