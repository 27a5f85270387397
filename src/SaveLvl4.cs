using UnityEngine;

/// <summary>
/// Stores 4 under its own key as soon as this scene loads.
/// </summary>
public class SaveLvl4 : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		PlayerPrefs.SetInt ("SavedLevel4", 4);
	}
}
