using UnityEngine;

/// <summary>
/// Stores 6 under its own key as soon as this scene loads.
/// </summary>
public class SaveLvl6 : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		PlayerPrefs.SetInt ("SavedLevel6", 6);
	}
}
