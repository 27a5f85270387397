using UnityEngine;

/// <summary>
/// Stores 12 under its own key as soon as this scene loads.
/// </summary>
public class SaveLvl12 : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		PlayerPrefs.SetInt ("SavedLevel12", 12);
	}
}
