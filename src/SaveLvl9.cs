using UnityEngine;

/// <summary>
/// Stores 9 under its own key as soon as this scene loads.
/// </summary>
public class SaveLvl9 : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		PlayerPrefs.SetInt ("SavedLevel9", 9);
	}
}
