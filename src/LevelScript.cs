using UnityEngine;

[System.Serializable]
public class LevelScript : UnityEngine.MonoBehaviour {
	static public int LevelPlayed = 0;

	/// <summary>
	/// This object survives scene loads. LevelPlayed holds the build index of the scene where it
	/// woke.
	/// </summary>
	public void Awake () {
		DontDestroyOnLoad(transform.gameObject);
		LevelPlayed = Application.loadedLevel;
		Debug.Log (LevelPlayed);
	}
}
