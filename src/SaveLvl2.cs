using UnityEngine;

/// <summary>
/// Stores 2 under its own key as soon as this scene loads.
/// </summary>
public class SaveLvl2 : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		PlayerPrefs.SetInt ("SavedLevel2", 2);
	}
}
