using UnityEngine;

/// <summary>
/// Stores 7 under its own key as soon as this scene loads.
/// </summary>
public class SaveLvl7 : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		PlayerPrefs.SetInt ("SavedLevel7", 7);
	}
}
