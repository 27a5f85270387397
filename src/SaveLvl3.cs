using UnityEngine;

/// <summary>
/// Stores 3 under its own key as soon as this scene loads.
/// </summary>
public class SaveLvl3 : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		PlayerPrefs.SetInt ("SavedLevel3", 3);
	}
}
