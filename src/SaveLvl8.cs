using UnityEngine;

/// <summary>
/// Stores 8 under its own key as soon as this scene loads.
/// </summary>
public class SaveLvl8 : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		PlayerPrefs.SetInt ("SavedLevel8", 8);
	}
}
