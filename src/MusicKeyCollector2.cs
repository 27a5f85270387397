/*
 * Collects MusicKey-tagged objects it touches, setting HealthScript.val to 0.9 and destroying the
 * key.
 */
using UnityEngine;

[System.Serializable]
public class MusicKeyCollector2 : UnityEngine.MonoBehaviour {
	
	public void OnTriggerEnter2D(Collider2D col)
    {
		
		if(col.gameObject.tag == "MusicKey")
			{
				HealthScript.val= 0.9f;
				Destroy (col.gameObject);
			}
	}
}
