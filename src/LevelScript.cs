using UnityEngine;

[System.Serializable]
public class LevelScript : UnityEngine.MonoBehaviour {
	static public int LevelPlayed = 0;
	static LevelScript kept;

	/// <summary>
	/// The first copy survives scene loads; a copy woken by a later visit is destroyed, so copies do
	/// not pile up. LevelPlayed holds the build index of the scene where the latest copy woke.
	/// </summary>
	public void Awake () {
		if (kept != null) Destroy(transform.gameObject); else kept = this;
		DontDestroyOnLoad(transform.gameObject);
		LevelPlayed = Application.loadedLevel;
		Debug.Log (LevelPlayed);
	}
}
