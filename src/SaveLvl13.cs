using UnityEngine;

/// <summary>
/// Stores 13 under its own key as soon as this scene loads.
/// </summary>
public class SaveLvl13 : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		PlayerPrefs.SetInt ("SavedLevel13", 13);
	}
}
