using UnityEngine;

/// <summary>
/// Stores 5 under its own key as soon as this scene loads.
/// </summary>
public class SaveLvl5 : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		PlayerPrefs.SetInt ("SavedLevel5", 5);
	}
}
