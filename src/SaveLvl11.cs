using UnityEngine;

/// <summary>
/// Stores 11 under its own key as soon as this scene loads.
/// </summary>
public class SaveLvl11 : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		PlayerPrefs.SetInt ("SavedLevel11", 11);
	}
}
