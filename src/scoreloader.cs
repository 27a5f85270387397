/*
 * Keeps this GameObject alive across scene loads instead of destroying it.
 */
using UnityEngine;

public class scoreloader : MonoBehaviour {

	void Awake()
	{
		DontDestroyOnLoad(this.transform.gameObject);
	}
	
}
