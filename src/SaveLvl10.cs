using UnityEngine;

/// <summary>
/// Stores 10 under its own key as soon as this scene loads.
/// </summary>
public class SaveLvl10 : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		PlayerPrefs.SetInt ("SavedLevel10", 10);
	}
}
